/*
 * Runs the gRPC unit operations against the shared AppDbContext: creating units in bulk for a
 * building, updating or deleting them, assigning and activating tenants, and reading unit lists
 * and details. Writes go through EF Core change tracking and SaveChangesAsync, and each method
 * maps entities to protobuf messages by hand. InsertUnit sets a building's IsUnitCreated flag and
 * DeleteAllUnit clears it; the resident-level list methods only look at buildings where that flag
 * is true. UpdateUnit's tenant branch leaves a tenant inactive, GetResidentOwnerUnitListById lists
 * such pending tenants, and UpdateTenantUnit activates them. Failures never leave as gRPC status
 * errors: every method catches exceptions and returns a normal reply whose ErrorModel holds an
 * HTTP status code and message.
 */
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;


using SOLRITRA.GrpcService.Context;

using SOLRITRA.Utility.Models;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Threading.Tasks;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Unit Service
    /// </summary>
    public class UnitService : RpcUnit.RpcUnitBase
    {
        /// <summary>
        /// Database context used by every method, so all reads, tracked changes and saves in a call
        /// share one unit of work.
        /// </summary>
        private readonly AppDbContext _db;
        /// <summary>
        /// Auth configuration supplied at construction and kept for the life of the service
        /// instance.
        /// </summary>
        private readonly AuthConfig _authConfig;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db"></param>
        /// <param name="authConfig"></param>
        public UnitService(AppDbContext db, AuthConfig authConfig)
        {
            // Both dependencies come from dependency injection; the service holds them and never
            // replaces them.
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Insert Unit
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,UnitAdmin,User,ManagementAdmin")]
        public override async Task<UnitResponse> InsertUnit(UnitRequestList request, ServerCallContext context)
        {
            // Any exception, including FormatException from Guid.Parse on a malformed BuildingId
            // and database errors, ends in the catch block and becomes a 500 reply rather than a
            // thrown gRPC error.
            try
            {
                // At least one item and a non-null BuildingId are required; anything else takes
                // the Conflict branch without touching the database.
                if (request.Items.Count != 0 && request.BuildingId != null)
                {
                    // FindAsync looks up by primary key and yields null when no building matches;
                    // the loop still runs, creating units with no building and a null ResidenceId,
                    // and the call still reports success.
                    Building building = await _db.Buildings.FindAsync(Guid.Parse(request.BuildingId));

                    foreach (var item in request.Items)
                    {
                        // Each unit gets a fresh Guid and a DateCreated in server local time;
                        // ResidenceId is copied from the building so the unit carries the
                        // residence directly as well as through Building.
                        Unit unit = new()
                        {
                            UnitId = Guid.NewGuid(),
                            UnitPrefix = item.UnitPrefix,
                            UnitFloorNumber = item.UnitFloorNumber,
                            UnitNumber = item.UnitNumber,
                            UnitStatus = item.UnitStatus,
                            Building = building,
                            ResidenceId = building?.ResidenceId,
                            DateCreated = DateTime.Now,
                        };

                        _db.Units.Add(unit);
                        // Saving inside the loop commits each unit separately: with three items
                        // and a failure on the third, the first two stay stored, IsUnitCreated is
                        // not set, and the caller receives the 500 error.
                        await _db.SaveChangesAsync();
                    }

                    // Setting IsUnitCreated is what makes this building visible to
                    // GetResidentOwnerUnitListById, GetResidentUnitListById and
                    // GetSoldResidentUnitListById, which only read buildings with the flag true.
                    if (building != null)
                    {
                        building.IsUnitCreated = true;

                        _db.Buildings.Update(building);
                        await _db.SaveChangesAsync();
                    }

                    // Awaiting Task.FromResult yields the object immediately, so the reply is
                    // simply the constructed success message.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = true,
                        Response = "Unidades creadas con éxito.",
                    });
                }
                else
                {
                    // Reply for an empty item list or a missing BuildingId; the code is 409
                    // Conflict and IsOk is false both on the reply and inside ErrorModel.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Lista vacía.",
                            Code = Convert.ToInt32(HttpStatusCode.Conflict),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Message joins the exception text with its inner exception's text, which for EF
                // save failures usually carries the database error; with no inner exception a
                // trailing space remains.
                return await Task.FromResult(new UnitResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Update Unit
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit</returns>
        public override async Task<UnitResponse> UpdateUnit(UnitRequest request, ServerCallContext context)
        {
            // Same error contract as InsertUnit: an unparsable UnitId, UserId, BuildingId, date or
            // parking id throws and is returned as a 500 reply.
            try
            {
                // Loads the tracked unit by its Guid; a missing unit gives null and the NotFound
                // branch further down.
                Unit unit = await _db.Units.FirstOrDefaultAsync(x => x.UnitId == Guid.Parse(request.UnitId));

                // Building and user stay null unless both ids are supplied, so supplying only one
                // of them changes neither.
                Building building = null;
                User user = null;

                // Both ids must be non-empty before either lookup runs; FindAsync may still return
                // null for an id that has no row.
                if (!string.IsNullOrEmpty(request.BuildingId) && !string.IsNullOrEmpty(request.UserId))
                {
                    building = await _db.Buildings.FindAsync(Guid.Parse(request.BuildingId));

                    user = await _db.Users.FindAsync(Guid.Parse(request.UserId));
                }

                if (unit != null)
                {
                    // Tenant branch: only tenant fields change and every other request field is
                    // ignored. The tenant starts inactive; GetResidentOwnerUnitListById lists the
                    // unit until UpdateTenantUnit sets TenantActive to true.
                    if(UnitRoleModel.Tenant == request.UnitRole) 
                    {
                        // Here UserId names the tenant and must parse as a Guid; an empty UserId
                        // throws and the call returns the 500 reply with nothing saved.
                        unit.Tenant = Guid.Parse(request.UserId);
                        unit.UnitTenantRole = request.UnitRole;
                        unit.TenantActive = false;
                        unit.DateModified = DateTime.Now;
                    }
                    else
                    {
                        // The enum value Urnull acts as "not supplied", so a request carrying it
                        // leaves the stored role as it is; the same sentinel rule applies to
                        // status, furnish type and unit type below.
                        if(request.UnitRole != UnitRoleModel.Urnull) 
                            unit.UnitRole = request.UnitRole;

                        // An empty UnitNumber keeps the current number, so this call cannot clear
                        // it.
                        if (!string.IsNullOrEmpty(request.UnitNumber))
                            unit.UnitNumber = request.UnitNumber;

                        // IsPrimary has no "not supplied" marker and is always copied; a request
                        // that omits it writes the protobuf default, false.
                        unit.IsPrimary = request.IsPrimary;

                        if (request.UnitStatus != UnitStatusModel.Usnull)
                            unit.UnitStatus = request.UnitStatus;

                        if (request.UnitFurnishType != UnitFurnishTypeModel.Uftnull)
                            unit.UnitFurnishType = request.UnitFurnishType;

                        if (request.UnitType != UnitTypeModel.Utnull)
                            unit.UnitType = request.UnitType;

                        // Lease and sold dates are parsed with DateTime.Parse in the server's
                        // culture; a bad string throws before any save in this branch, so the unit
                        // is left unchanged.
                        if (!string.IsNullOrEmpty(request.LeaseFrom))
                            unit.LeaseFrom = DateTime.Parse(request.LeaseFrom);

                        if (!string.IsNullOrEmpty(request.LeaseTo))
                            unit.LeaseTo = DateTime.Parse(request.LeaseTo);

                        // Zero means "not supplied" for price, bathrooms and bedrooms, so none of
                        // them can be set to 0 through this call.
                        if (request.UnitPrice != 0)
                            unit.UnitPrice = request.UnitPrice;

                        if (request.NumberOfBathroom != 0)
                            unit.NumberOfBathroom = request.NumberOfBathroom;

                        if (request.NumberOfBedRoom != 0)
                            unit.NumberOfBedRoom = request.NumberOfBedRoom;

                        if (!string.IsNullOrEmpty(request.UnitSoldDate))
                            unit.UnitSoldDate = DateTime.Parse(request.UnitSoldDate);

                        // Only set when both BuildingId and UserId were given and the building was
                        // found; otherwise the unit keeps its building.
                        if (building != null)
                            unit.Building = building;

                        // The owner navigation is replaced only when the user lookup above found a
                        // row.
                        if (user != null)
                            unit.User = user;

                        // DateModified is stamped in server local time on every non-tenant update,
                        // even if no other field changed.
                        unit.DateModified = DateTime.Now;

                        // Description is read as a UnitParkingId, not as text; a value that is not
                        // a Guid makes Guid.Parse throw and the whole call returns the 500 reply.
                        if (request.Description != null)
                        {
                            UnitParking unitParking = await _db.UnitParkings.FirstOrDefaultAsync(i => i.UnitParkingId == Guid.Parse(request.Description));

                            if (unitParking != null)
                            {
                                // Links the parking record to this unit and commits at once,
                                // before the unit's own save, so if the later save fails the
                                // parking link is already stored.
                                unitParking.UnitId = unit.UnitId;

                                _db.UnitParkings.Update(unitParking);
                                await _db.SaveChangesAsync();
                            }
                        }
                    }

                    // Both branches end here; Update marks the tracked unit as modified so every
                    // property is written, not only the ones changed above.
                    _db.Units.Update(unit);
                    await _db.SaveChangesAsync();

                    // Success is reported whichever branch ran and however many fields actually
                    // changed.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = true,
                        Response = "Unidad actualizada con éxito.",
                    });
                }
                else
                {
                    // No unit has the given UnitId; the reply carries 404 NotFound.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Error actualizando.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Same exception-to-500 mapping as the other write methods.
                return await Task.FromResult(new UnitResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Update Tenant Unit
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit</returns>
        public override async Task<UnitResponse> UpdateTenantUnit(UnitRequest request, ServerCallContext context)
        {
            // Activates the tenant assignment that UpdateUnit's tenant branch created inactive;
            // parse and database failures become the 500 reply.
            try
            {
                // Picks the first unit whose Tenant equals UserId with no ordering, so a user who
                // is tenant of several units gets only one of them activated per call, with no
                // guaranteed choice.
                Unit ifExists = await _db.Units.Where(x => x.Tenant == Guid.Parse(request.UserId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // Once TenantActive is true, GetResidentOwnerUnitListById stops listing this
                    // unit as a pending tenant.
                    ifExists.TenantActive = true;
                    ifExists.DateModified = DateTime.Now;

                    _db.Units.Update(ifExists);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = true,
                        Response = "Inquilino activado con éxito.",
                    });
                }
                else
                {
                    // No unit names this user as tenant; the reply carries 404 NotFound.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Error actualizando.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception e)
            {
                return await Task.FromResult(new UnitResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Get Info List By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        public override async Task<UnitsList> GetSoldUnitList(ResidentUnitListLookupModel request, ServerCallContext context)
        {
            // Created before the try so the success, empty and exception paths all return the same
            // object; an exception partway through the loop returns the items already added
            // together with the error.
            UnitsList unitRequestList = new();

            try
            {
                // One query finds the residence's sold units by walking Unit → Building →
                // Residence; Building and the owning User are loaded eagerly for the mapping
                // below.
                List<Unit> units = await _db.Units
                    .Where(x =>
                    x.UnitStatus == UnitStatusModel.Ussold &&
                    x.Building.Residence.ResidenceId == Guid.Parse(request.ResidentId))
                    .Include(b => b.Building)
                    .Include(u => u.User)
                    .ToListAsync();

                // No sold units gives a NoContent error inside an otherwise normal reply.
                if (units.Count != 0)
                {
                    foreach (var itemUnit in units)
                    {
                        // Amounts travel as strings and default to "0" for a unit that has no
                        // matching account rows.
                        string maintainPending = "0";
                        string penantyPending = "0";
                        string facilitiesUsagePending = "0";
                        string maintainPaid = "0";
                        string penantyPaid = "0";
                        string facilitiesUsagePaid = "0";

                        // Six separate Accounts queries run per unit (pending and approved, each
                        // for maintenance, penalty and facilities usage), so ten sold units cost
                        // one unit query plus sixty account queries.
                        List<Accounts> maintainPendingList = await _db.Accounts
                            .Where(i =>
                            i.Unit.UnitId == itemUnit.UnitId &&
                            i.PaymentStatus == PaymentStatusModel.Pending &&
                            i.BillFor == BillForModel.Maintenance).ToListAsync();

                        // Sum over an empty list is zero, giving "0"; two pending maintenance rows
                        // with Fees 50 and 25 give "75". ToString uses the server's current
                        // culture.
                        if (maintainPendingList != null)
                            maintainPending = maintainPendingList.Sum(i => i.Fees).ToString();

                        // Pending penalty charges for this unit.
                        List<Accounts> penantyPendingList = await _db.Accounts
                            .Where(i =>
                            i.Unit.UnitId == itemUnit.UnitId &&
                            i.PaymentStatus == PaymentStatusModel.Pending &&
                            i.BillFor == BillForModel.Penalty).ToListAsync();

                        if (penantyPendingList != null)
                            penantyPending = penantyPendingList.Sum(i => i.Fees).ToString();

                        // Pending facilities-usage charges for this unit.
                        List<Accounts> facilitiesUsagePendingList = await _db.Accounts
                            .Where(i =>
                            i.Unit.UnitId == itemUnit.UnitId &&
                            i.PaymentStatus == PaymentStatusModel.Pending &&
                            i.BillFor == BillForModel.FacilitiesUsage).ToListAsync();

                        if (facilitiesUsagePendingList != null)
                            facilitiesUsagePending = facilitiesUsagePendingList.Sum(i => i.Fees).ToString();

                        // "Paid" totals count rows with PaymentStatus Approved; rows in any status
                        // other than Pending or Approved appear in none of the six totals.
                        List<Accounts> maintainPaidList = await _db.Accounts
                            .Where(i =>
                            i.Unit.UnitId == itemUnit.UnitId &&
                            i.PaymentStatus == PaymentStatusModel.Approved &&
                            i.BillFor == BillForModel.Maintenance).ToListAsync();

                        if (maintainPaidList != null)
                            maintainPaid = maintainPaidList.Sum(i => i.Fees).ToString();

                        // Approved penalty charges for this unit.
                        List<Accounts> penantyPaidList = await _db.Accounts
                            .Where(i =>
                            i.Unit.UnitId == itemUnit.UnitId &&
                            i.PaymentStatus == PaymentStatusModel.Approved &&
                            i.BillFor == BillForModel.Penalty).ToListAsync();

                        if (penantyPaidList != null)
                            penantyPaid = penantyPaidList.Sum(i => i.Fees).ToString();

                        // Approved facilities-usage charges for this unit.
                        List<Accounts> facilitiesUsagePaidList = await _db.Accounts
                            .Where(i =>
                            i.Unit.UnitId == itemUnit.UnitId &&
                            i.PaymentStatus == PaymentStatusModel.Approved &&
                            i.BillFor == BillForModel.FacilitiesUsage).ToListAsync();

                        if (facilitiesUsagePaidList != null)
                            facilitiesUsagePaid = facilitiesUsagePaidList.Sum(i => i.Fees).ToString();

                        // Builds the reply entry from the unit, its building id and the six
                        // totals; the "Penanty" spelling is the protobuf field name as it stands.
                        UnitRequest unitRequest = new()
                        {
                            UnitId = itemUnit.UnitId.ToString(),
                            BuildingId = itemUnit == null ? null : itemUnit.Building.BuildingId.ToString(),
                            UnitPrefix = itemUnit.UnitPrefix,
                            UnitFloorNumber = itemUnit.UnitFloorNumber,
                            UnitNumber = itemUnit.UnitNumber,
                            Description = itemUnit.Description,
                            UnitStatus = itemUnit.UnitStatus,
                            UnitRole = itemUnit.UnitRole,
                            MaintainPending = maintainPending,
                            PenantyPending = penantyPending,
                            FacilitiesUsagePending = facilitiesUsagePending,
                            MaintainPaid = maintainPaid,
                            PenantyPaid = penantyPaid,
                            FacilitiesUsagePaid = facilitiesUsagePaid,
                        };

                        // Owner details, including NRIC and passport, are copied only when the
                        // unit has an owning user.
                        if (itemUnit.User != null)
                        {
                            UserRequest user = new();
                            user.UserId = itemUnit.User.UserId.ToString();
                            user.FirstName = itemUnit.User.FirstName;
                            user.LastName = itemUnit.User.LastName;
                            user.NRIC = itemUnit.User.NRIC;
                            user.Passport = itemUnit.User.Passport;
                            user.PhoneNumber = itemUnit.User.PhoneNumber;
                            user.Email = itemUnit.User.Email;
                            user.Status = itemUnit.User.Status;

                            // Roles are gathered into a list and added to the repeated protobuf
                            // field in one call; a null Role collection leaves the field empty.
                            if (itemUnit.User.Role != null)
                            {
                                List<AccountRoleModel> accountRoleModels = new();

                                foreach (var roles in itemUnit.User.Role)
                                {
                                    accountRoleModels.Add(roles);
                                }

                                user.Role.Add(accountRoleModels);
                            }

                            unitRequest.User = user;
                        }

                        // Each sold unit adds exactly one entry, in the order the database
                        // returned them.
                        unitRequestList.Items.Add(unitRequest);
                    }

                    return await Task.FromResult(unitRequestList);
                }
                else
                {
                    // Reached only when the residence has no sold units at all.
                    unitRequestList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequestList);
                }
            }
            catch (Exception e)
            {
                // Same exception-to-error mapping, attached to the shared reply object.
                unitRequestList.Error = new ErrorModel
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitRequestList);
            }
        }

        /// <summary>
        /// Get Info List By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        public override async Task<UnitsList> GetSoldUnitListById(UnitListLookupModel request, ServerCallContext context)
        {
            // Lists sold units of one building; parse and database failures become a 500 error on
            // the reply object.
            UnitsList unitRequestList = new();

            try
            {
                // Starts as a new Building and is replaced by the lookup result when BuildingId is
                // given; FindAsync returns null for an unknown id, and the query then matches
                // nothing.
                Building building = new();
                if (request.BuildingId != null)
                {
                    building = await _db.Buildings.FindAsync(Guid.Parse(request.BuildingId));
                }

                // Units are matched by their Building navigation against the loaded entity, which
                // EF compares by key, and restricted to sold status.
                List<Unit> units = await _db.Units.Where(x => building != null && x.Building == building && x.UnitStatus == UnitStatusModel.Ussold)
                    .Include(b => b.Building)
                    .Include(u => u.User)
                    .ToListAsync();

                if (units.Count != 0)
                {
                    foreach (var item in units)
                    {
                        // BuildingId is taken from the looked-up building rather than from each
                        // unit.
                        UnitRequest unitRequest = new()
                        {
                            UnitId = item.UnitId.ToString(),
                            BuildingId = building == null ? null : building.BuildingId.ToString(),
                            UnitPrefix = item.UnitPrefix,
                            UnitFloorNumber = item.UnitFloorNumber,
                            UnitNumber = item.UnitNumber,
                            Description = item.Description,
                            UnitStatus = item.UnitStatus,
                            UnitRole = item.UnitRole,
                        };

                        // Owner details, roles included, are copied the same way as in
                        // GetSoldUnitList.
                        if (item.User != null)
                        {
                            UserRequest user = new();
                            user.UserId = item.User.UserId.ToString();
                            user.FirstName = item.User.FirstName;
                            user.LastName = item.User.LastName;
                            user.NRIC = item.User.NRIC;
                            user.Passport = item.User.Passport;
                            user.PhoneNumber = item.User.PhoneNumber;
                            user.Email = item.User.Email;
                            user.Status = item.User.Status;

                            if (item.User.Role != null)
                            {
                                List<AccountRoleModel> accountRoleModels = new();

                                foreach (var roles in item.User.Role)
                                {
                                    accountRoleModels.Add(roles);
                                }

                                user.Role.Add(accountRoleModels);
                            }

                            unitRequest.User = user;
                        }

                        unitRequestList.Items.Add(unitRequest);
                    }

                    return await Task.FromResult(unitRequestList);
                }
                else
                {
                    // No sold units for the building, or an unknown building, both end in the
                    // NoContent error.
                    unitRequestList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequestList);
                }
            }
            catch (Exception e)
            {
                // Exceptions become a 500 error on the reply.
                unitRequestList.Error = new ErrorModel
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitRequestList);
            }
        }

        /// <summary>
        /// Get Info List By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        public override async Task<UnitsList> GetUnitListById(UnitListLookupModel request, ServerCallContext context)
        {
            // Same flow as GetSoldUnitListById but with no status filter, so every unit of the
            // building is returned.
            UnitsList unitRequestList = new();

            try
            {
                Building building = new();
                if (request.BuildingId != null)
                {
                    building = await _db.Buildings.FindAsync(Guid.Parse(request.BuildingId));
                }

                // The building-equality filter is the only condition; an unknown building yields
                // an empty list and the NoContent branch.
                List<Unit> units = await _db.Units.Where(x => building != null && x.Building == building)
                    .Include(b => b.Building)
                    .Include(u => u.User)
                    .ToListAsync();

                if (units.Count != 0)
                {
                    foreach (var item in units)
                    {
                        UnitRequest unitRequest = new()
                        {
                            UnitId = item.UnitId.ToString(),
                            BuildingId = building == null ? null : building.BuildingId.ToString(),
                            UnitPrefix = item.UnitPrefix,
                            UnitFloorNumber = item.UnitFloorNumber,
                            UnitNumber = item.UnitNumber,
                            Description = item.Description,
                            UnitStatus = item.UnitStatus,
                            UnitRole = item.UnitRole,
                        };

                        // Owner details are mapped as in the other list methods.
                        if (item.User != null)
                        {
                            UserRequest user = new();
                            user.UserId = item.User.UserId.ToString();
                            user.FirstName = item.User.FirstName;
                            user.LastName = item.User.LastName;
                            user.NRIC = item.User.NRIC;
                            user.Passport = item.User.Passport;
                            user.PhoneNumber = item.User.PhoneNumber;
                            user.Email = item.User.Email;
                            user.Status = item.User.Status;

                            if (item.User.Role != null)
                            {
                                List<AccountRoleModel> accountRoleModels = new();

                                foreach (var roles in item.User.Role)
                                {
                                    accountRoleModels.Add(roles);
                                }

                                user.Role.Add(accountRoleModels);
                            }

                            unitRequest.User = user;
                        }

                        unitRequestList.Items.Add(unitRequest);
                    }

                    return await Task.FromResult(unitRequestList);
                }
                else
                {
                    // Reached when the building has no units or was not found.
                    unitRequestList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequestList);
                }
            }
            catch (Exception e)
            {
                // Exceptions become a 500 error on the reply.
                unitRequestList.Error = new ErrorModel
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitRequestList);
            }
        }

        /// <summary>
        /// Get Info List By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        public override async Task<UnitsList> GetResidentOwnerUnitListById(ResidentUnitListOwnerLookupModel request, ServerCallContext context)
        {
            // Lists, for one owner within a residence, the units whose tenant assignment is still
            // pending activation.
            UnitsList unitRequestList = new();

            try
            {
                // Buildings stay empty when ResidentId is null, which leads to the NoContent
                // branch.
                List<Building> buildings = new();
                if (request.ResidentId != null)
                {
                    // The residence is loaded first so buildings can be matched by their Residence
                    // navigation.
                    Residence residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidentId));
                    // Only buildings with IsUnitCreated true count, the flag InsertUnit sets and
                    // DeleteAllUnit clears.
                    buildings = await _db.Buildings.Where(x => x.Residence == residence && x.IsUnitCreated == true).ToListAsync();
                }

                // NoContent is returned only when the residence has no qualifying buildings; an
                // owner with no pending tenants gets an empty list without an error.
                if(buildings.Count != 0) 
                {
                    foreach (var itemBuilding in buildings)
                    {
                        // Units in this building owned by the requesting user; UserId must parse
                        // as a Guid or the call fails with the 500 error.
                        List<Unit> units = await _db.Units.Where(x => x.Building == itemBuilding && x.User.UserId == Guid.Parse(request.UserId))
                        .Include(u => u.User)
                        .ToListAsync();

                        if (units != null)
                        {
                            foreach (var itemUnit in units)
                            {
                                // A unit qualifies only while UpdateUnit's tenant branch has set
                                // UnitTenantRole to Tenant and UpdateTenantUnit has not yet set
                                // TenantActive.
                                if (itemUnit.UnitTenantRole == UnitRoleModel.Tenant && !itemUnit.TenantActive)
                                {
                                    UnitRequest unitRequest = new()
                                    {
                                        UnitId = itemUnit.UnitId.ToString(),
                                        BuildingId = itemBuilding == null ? null : itemBuilding.BuildingId.ToString(),
                                        UnitPrefix = itemUnit.UnitPrefix,
                                        UnitFloorNumber = itemUnit.UnitFloorNumber,
                                        UnitNumber = itemUnit.UnitNumber,
                                        Description = itemUnit.Description,
                                        UnitStatus = itemUnit.UnitStatus,
                                        UnitRole = itemUnit.UnitRole,
                                    };

                                    if (itemUnit.User != null)
                                    {
                                        UserRequest user = new();

                                        // The user details sent are the tenant's, looked up by the
                                        // unit's Tenant id; if no user matches, the property reads
                                        // below throw and the whole call returns the 500 error.
                                        User tenant = await _db.Users.FirstOrDefaultAsync(i => i.UserId == itemUnit.Tenant);

                                        user.UserId = tenant.UserId.ToString();
                                        user.FirstName = tenant.FirstName;
                                        user.LastName = tenant.LastName;
                                        user.NRIC = tenant.NRIC;
                                        user.Passport = tenant.Passport;
                                        user.PhoneNumber = tenant.PhoneNumber;
                                        user.Email = tenant.Email;
                                        user.Status = tenant.Status;

                                        // The roles copied come from the owning User on the unit,
                                        // not from the tenant record loaded above.
                                        if (itemUnit.User.Role != null)
                                        {
                                            List<AccountRoleModel> accountRoleModels = new();

                                            foreach (var roles in itemUnit.User.Role)
                                            {
                                                accountRoleModels.Add(roles);
                                            }

                                            user.Role.Add(accountRoleModels);
                                        }

                                        unitRequest.User = user;
                                    }

                                    unitRequestList.Items.Add(unitRequest);
                                }
                            }
                        }
                    }
                    
                    // May return an empty Items list with no Error when the buildings exist but no
                    // units qualify.
                    return await Task.FromResult(unitRequestList);
                }
                else
                {
                    // Reached when ResidentId is null or the residence has no buildings with units
                    // created.
                    unitRequestList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequestList);
                }
            }
            catch (Exception e)
            {
                // An exception, including a missing tenant user, becomes a 500 error on the reply.
                unitRequestList.Error = new ErrorModel
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitRequestList);
            }
        }

        /// <summary>
        /// Get Info List By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        public override async Task<UnitsList> GetResidentUnitListById(ResidentUnitListLookupModel request, ServerCallContext context)
        {
            // Lists available units held in the Owner role across a residence's buildings that
            // have units created.
            UnitsList unitRequestList = new();

            try
            {
                List<Building> buildings = new();
                // A null ResidentId skips the lookup and ends in the NoContent branch.
                if (request.ResidentId != null)
                {
                    Residence residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidentId));
                    // Same IsUnitCreated gate as GetResidentOwnerUnitListById.
                    buildings = await _db.Buildings.Where(x => x.Residence == residence && x.IsUnitCreated == true).ToListAsync();
                }

                if (buildings.Count != 0)
                {
                    foreach (var itemBuilding in buildings)
                    {
                        // Both conditions must hold: status Usavailable and role Owner; units in
                        // other states are skipped.
                        List<Unit> units = await _db.Units.Where(x => x.Building == itemBuilding && x.UnitStatus == UnitStatusModel.Usavailable && x.UnitRole == UnitRoleModel.Owner)
                        .Include(b => b.Building)
                        .Include(u => u.User)
                        .ToListAsync();

                        if (units.Count != 0)
                        {
                            foreach (var itemUnit in units)
                            {
                                UnitRequest unitRequest = new()
                                {
                                    UnitId = itemUnit.UnitId.ToString(),
                                    BuildingId = itemBuilding == null ? null : itemBuilding.BuildingId.ToString(),
                                    UnitPrefix = itemUnit.UnitPrefix,
                                    UnitFloorNumber = itemUnit.UnitFloorNumber,
                                    UnitNumber = itemUnit.UnitNumber,
                                    Description = itemUnit.Description,
                                    UnitStatus = itemUnit.UnitStatus,
                                    UnitRole = itemUnit.UnitRole,
                                };

                                // Owner details and roles are copied as in the other list methods.
                                if (itemUnit.User != null)
                                {
                                    UserRequest user = new();
                                    user.UserId = itemUnit.User.UserId.ToString();
                                    user.FirstName = itemUnit.User.FirstName;
                                    user.LastName = itemUnit.User.LastName;
                                    user.NRIC = itemUnit.User.NRIC;
                                    user.Passport = itemUnit.User.Passport;
                                    user.PhoneNumber = itemUnit.User.PhoneNumber;
                                    user.Email = itemUnit.User.Email;
                                    user.Status = itemUnit.User.Status;

                                    if (itemUnit.User.Role != null)
                                    {
                                        List<AccountRoleModel> accountRoleModels = new();

                                        foreach (var roles in itemUnit.User.Role)
                                        {
                                            accountRoleModels.Add(roles);
                                        }

                                        user.Role.Add(accountRoleModels);
                                    }

                                    unitRequest.User = user;
                                }

                                unitRequestList.Items.Add(unitRequest);
                            }
                        }
                    }

                    // An empty Items list without an error is possible when buildings qualify but
                    // none of their units match.
                    return await Task.FromResult(unitRequestList);
                }
                else
                {
                    // Reached only when no qualifying buildings exist.
                    unitRequestList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequestList);
                }
            }
            catch (Exception e)
            {
                // Exceptions become a 500 error on the reply.
                unitRequestList.Error = new ErrorModel
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitRequestList);
            }
        }

        /// <summary>
        /// Get Info List By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        public override async Task<UnitsList> GetSoldResidentUnitListById(ResidentUnitListLookupModel request, ServerCallContext context)
        {
            // Same traversal as GetResidentUnitListById but keeps sold units regardless of role,
            // and computes no account totals, unlike GetSoldUnitList.
            UnitsList unitRequestList = new();

            try
            {
                List<Building> buildings = new();
                // A null ResidentId skips the lookup and ends in the NoContent branch.
                if (request.ResidentId != null)
                {
                    Residence residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidentId));
                    buildings = await _db.Buildings.Where(x => x.Residence == residence && x.IsUnitCreated == true).ToListAsync();
                }

                if (buildings.Count != 0)
                {
                    foreach (var itemBuilding in buildings)
                    {
                        // One query per qualifying building, filtered to sold status.
                        List<Unit> units = await _db.Units.Where(x => x.Building == itemBuilding && x.UnitStatus == UnitStatusModel.Ussold)
                        .Include(b => b.Building)
                        .Include(u => u.User)
                        .ToListAsync();

                        if (units.Count != 0)
                        {
                            foreach (var item in units)
                            {
                                UnitRequest unitRequest = new()
                                {
                                    UnitId = item.UnitId.ToString(),
                                    BuildingId = itemBuilding == null ? null : itemBuilding.BuildingId.ToString(),
                                    UnitPrefix = item.UnitPrefix,
                                    UnitFloorNumber = item.UnitFloorNumber,
                                    UnitNumber = item.UnitNumber,
                                    Description = item.Description,
                                    UnitStatus = item.UnitStatus,
                                    UnitRole = item.UnitRole,
                                };

                                // Owner details and roles are copied as in the other list methods.
                                if (item.User != null)
                                {
                                    UserRequest user = new();
                                    user.UserId = item.User.UserId.ToString();
                                    user.FirstName = item.User.FirstName;
                                    user.LastName = item.User.LastName;
                                    user.NRIC = item.User.NRIC;
                                    user.Passport = item.User.Passport;
                                    user.PhoneNumber = item.User.PhoneNumber;
                                    user.Email = item.User.Email;
                                    user.Status = item.User.Status;

                                    if (item.User.Role != null)
                                    {
                                        List<AccountRoleModel> accountRoleModels = new();

                                        foreach (var roles in item.User.Role)
                                        {
                                            accountRoleModels.Add(roles);
                                        }

                                        user.Role.Add(accountRoleModels);
                                    }

                                    unitRequest.User = user;
                                }

                                unitRequestList.Items.Add(unitRequest);
                            }
                        }
                    }

                    // Like the other resident-level lists, this can return an empty list with no
                    // error.
                    return await Task.FromResult(unitRequestList);
                }
                else
                {
                    // Reached only when no qualifying buildings exist.
                    unitRequestList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequestList);
                }
            }
            catch (Exception e)
            {
                // Exceptions become a 500 error on the reply.
                unitRequestList.Error = new ErrorModel
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitRequestList);
            }
        }

        /// <summary>
        /// Get Unit By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,UnitAdmin,ManagementAdmin")]
        public override async Task<UnitRequest> GetUnitById(UnitLookupModel request, ServerCallContext context)
        {
            // Returns one unit with all of its stored fields and documents; a missing unit yields
            // a NotFound error on the same message type.
            UnitRequest unitRequest = new UnitRequest();

            try
            {
                // UnitDocs are eagerly loaded so their file contents can be copied into the reply.
                Unit unit = await _db.Units.Where(i => i.UnitId == Guid.Parse(request.UnitId)).Include(r => r.UnitDocs).FirstOrDefaultAsync();

                if (unit != null)
                {
                    unitRequest.UnitId = unit.UnitId.ToString();
                    unitRequest.UnitPrefix = unit.UnitPrefix;
                    unitRequest.UnitFloorNumber = unit.UnitFloorNumber;
                    unitRequest.UnitNumber = unit.UnitNumber;
                    unitRequest.UnitStatus = unit.UnitStatus;
                    unitRequest.Description = unit.Description;
                    unitRequest.IsPrimary = unit.IsPrimary;
                    unitRequest.UnitRole = unit.UnitRole;
                    unitRequest.UnitFurnishType = unit.UnitFurnishType;
                    unitRequest.UnitType = unit.UnitType;
                    // Dates are sent as strings through ToString in the server's culture;
                    // UpdateUnit reads such strings back with DateTime.Parse, so both sides use
                    // the same culture.
                    unitRequest.LeaseFrom = unit.LeaseFrom.ToString();
                    unitRequest.LeaseTo = unit.LeaseTo.ToString();
                    unitRequest.UnitPrice = unit.UnitPrice;
                    unitRequest.NumberOfBedRoom = unit.NumberOfBedRoom;
                    unitRequest.NumberOfBathroom = unit.NumberOfBathroom;
                    unitRequest.Description = unit.Description;
                    unitRequest.UnitStatus = unit.UnitStatus;
                    unitRequest.UnitSoldDate = unit.UnitSoldDate.ToString();

                    // UserId is filled only when the User navigation is set on the loaded unit.
                    if (unit.User != null)
                        unitRequest.UserId = unit.User.UserId.ToString();

                    // Every document's full byte content goes into this reply, so its size grows
                    // with the files attached to the unit.
                    if (unit.UnitDocs != null)
                    {
                        List<UnitDocModel> unitDocModels = new List<UnitDocModel>();

                        foreach (var item in unit.UnitDocs)
                        {
                            // ByteString.CopyFrom copies the entity's byte array into an immutable
                            // protobuf buffer.
                            UnitDocModel unitDoc = new UnitDocModel()
                            {
                                UnitDocId = item?.UnitDocId.ToString(),
                                File = ByteString.CopyFrom(item?.File),
                                FileName = item?.FileName,
                                FileType = item?.FileType
                            };

                            unitDocModels.Add(unitDoc);
                        }

                        // All documents are added to the repeated UnitDocs field at once.
                        unitRequest.UnitDocs.Add(unitDocModels);
                    }

                    return await Task.FromResult(unitRequest);
                }
                else
                {
                    // The unit id parsed but matched no row.
                    unitRequest.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    };

                    return await Task.FromResult(unitRequest);
                }
            }
            catch (Exception e)
            {
                // A fresh UnitRequest replaces the partly filled one, so an error reply carries no
                // unit fields.
                return await Task.FromResult(new UnitRequest
                {
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Get Owner And Tenant info
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Owner and Tenant info model</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,SecurityGuard,ManagementAdmin")]
        public override async Task<OwnerTenantIfo> GetOwnerAndTententUnitById(UnitLookupModel request, ServerCallContext context)
        {
            // Returns only the names and phone numbers of a unit's owner and tenant; either part
            // is absent when no matching user exists.
            try
            {
                OwnerTenantIfo ownerTenantInfo = new OwnerTenantIfo();

                // The unit must exist for either person to be looked up; otherwise NotFound is
                // returned.
                Unit ifExists = await _db.Units.Where(i => i.UnitId == Guid.Parse(request.UnitId)).Include(r => r.UnitDocs).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // The owner is found through the unit's UserId column rather than the User
                    // navigation.
                    User owner = await _db.Users.Where(i => i.UserId == ifExists.UserId).FirstOrDefaultAsync();

                    if (owner != null)
                    {
                        // Only first name, last name and phone number are exposed for the owner.
                        UserRequest ownerInfo = new UserRequest();

                        ownerInfo.FirstName = owner.FirstName;
                        ownerInfo.LastName = owner.LastName;
                        ownerInfo.PhoneNumber = owner.PhoneNumber;

                        ownerTenantInfo.Owner = ownerInfo;
                    }

                    // The tenant is found through the unit's Tenant id; when no user matches,
                    // Tenant is left unset in the reply.
                    User tenant = await _db.Users.Where(i => i.UserId == ifExists.Tenant).FirstOrDefaultAsync();

                    if (tenant != null)
                    {
                        // The tenant gets the same three fields as the owner.
                        UserRequest tenantInfo = new UserRequest();

                        tenantInfo.FirstName = tenant.FirstName;
                        tenantInfo.LastName = tenant.LastName;
                        tenantInfo.PhoneNumber = tenant.PhoneNumber;

                        ownerTenantInfo.Tenant = tenantInfo;
                    }

                    // The reply may carry an owner, a tenant, both or neither, with no error in
                    // any of these cases.
                    return await Task.FromResult(ownerTenantInfo);
                }
                else
                {
                    // The unit id parsed but matched no row.
                    ownerTenantInfo.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    };

                    return await Task.FromResult(ownerTenantInfo);
                }
            }
            catch (Exception e)
            {
                // Exceptions, including a malformed UnitId, become a 500 error.
                OwnerTenantIfo model = new OwnerTenantIfo
                {
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };

                return await Task.FromResult(model);
            }
        }

        /// <summary>
        /// Get Unit File By Id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>File</returns>
        public override async Task<UnitDocModel> GetUnitDocById(UnitDocLookUpModel request, ServerCallContext context)
        {
            // Fetches a single document by its own id, for clients that need one file without
            // loading the whole unit.
            try
            {
                // UnitDocId must parse as a Guid or the call ends in the 500 reply.
                UnitDoc ifExists = await _db.UnitDocs.Where(i => i.UnitDocId == Guid.Parse(request.UnitDocId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // The stored bytes are copied into a ByteString along with the file name and
                    // type.
                    UnitDocModel unitDoc = new UnitDocModel()
                    {
                        UnitDocId = ifExists.UnitDocId.ToString(),
                        File = ByteString.CopyFrom(ifExists?.File),
                        FileName = ifExists?.FileName,
                        FileType = ifExists?.FileType
                    };

                    return await Task.FromResult(unitDoc);
                }
                else
                {
                    // Unknown document id gives a NotFound error and no file data.
                    UnitDocModel unitDoc = new UnitDocModel
                    {
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };

                    return await Task.FromResult(unitDoc);
                }
            }
            catch (Exception e)
            {
                // Exceptions become a 500 error with no file data.
                UnitDocModel unitDoc = new UnitDocModel
                {
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };

                return await Task.FromResult(unitDoc);
            }
        }

        /// <summary>
        /// Delete Unit
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,UnitAdmin,ManagementAdmin")]
        public override async Task<UnitResponse> DeleteUnit(UnitLookupModel request, ServerCallContext context)
        {
            // Deletes one unit together with its documents; a missing unit gives NotFound.
            try
            {
                Unit ifExists = await _db.Units.Where(x => x.UnitId == Guid.Parse(request.UnitId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // Documents are removed and committed before the unit, each SaveChangesAsync
                    // being its own commit, so if deleting the unit then fails the documents are
                    // already gone.
                    List<UnitDoc> unitDocList = await _db.UnitDocs.Where(x => x.Unit == ifExists).ToListAsync();

                    if (unitDocList.Count != 0)
                    {
                        _db.UnitDocs.RemoveRange(unitDocList);
                        await _db.SaveChangesAsync();
                    }

                    // The unit row is removed only after its documents are committed as deleted.
                    _db.Units.Remove(ifExists);
                    await _db.SaveChangesAsync();

                    // Success is reported once both deletions are committed.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = true,
                        Response = "Unidad eliminada con éxito.",
                    });
                }
                else
                {
                    // The unit id parsed but matched no row.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Database failures during either deletion become a 500 reply.
                return await Task.FromResult(new UnitResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Delete All Unit
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Unit Model</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,UnitAdmin,ManagementAdmin")]
        public override async Task<UnitResponse> DeleteAllUnit(UnitListLookupModel request, ServerCallContext context)
        {
            // Deletes every unit of a building with their documents and then clears the building's
            // IsUnitCreated flag.
            try
            {
                Building building = new Building();
                if (request.BuildingId != null)
                {
                    // FindAsync yields null for an unknown id, which sends the call to the
                    // NotFound branch.
                    building = await _db.Buildings.FindAsync(Guid.Parse(request.BuildingId));
                }

                // Units are loaded before the null check on the building.
                List<Unit> ifExists = await _db.Units.Where(x => x.Building == building).ToListAsync();

                if (building != null)
                {
                    // Documents are deleted and committed one unit at a time; 20 units with
                    // documents mean 20 commits before the units themselves go.
                    foreach (var item in ifExists)
                    {
                        List<UnitDoc> unitDocList = await _db.UnitDocs.Where(x => x.Unit == item).ToListAsync();

                        if (unitDocList.Count != 0)
                        {
                            _db.UnitDocs.RemoveRange(unitDocList);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // All units are removed in one batch and one commit once their documents are
                    // gone.
                    _db.Units.RemoveRange(ifExists);
                    await _db.SaveChangesAsync();

                    if (building != null)
                    {
                        // Clearing the flag hides the building from the resident-level list
                        // methods until InsertUnit sets it again.
                        building.IsUnitCreated = false;

                        _db.Buildings.Update(building);
                        await _db.SaveChangesAsync();
                    }

                    // Success is reported even when the building had no units to delete.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = true,
                        Response = "Unidad eliminada con éxito.",
                    });
                }
                else
                {
                    // Reached when BuildingId named no building.
                    return await Task.FromResult(new UnitResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Any failure in the deletion sequence becomes a 500 reply, with earlier commits
                // already in place.
                return await Task.FromResult(new UnitResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }
    }
}
