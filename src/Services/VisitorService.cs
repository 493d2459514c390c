/*
 * Handles visitor records for residences over gRPC: creating pre-visits with an optional overnight
 * parking row, editing, guard check-in and check-out, single lookups, filtered lists and deletion.
 * Every RPC reads and writes through the injected AppDbContext. FilterGetAllVisitors and
 * GetAllVisitors also resolve the caller's residence, and one of them the caller's unit, through
 * AuthConfig. Failures come back inside the response as IsOk false with an ErrorModel carrying an
 * HTTP status code, except in GetVisitorById, which has no catch. Three list RPCs share
 * ListVisitors: each passes it a factory for a deferred query, often built by ResidenceVisitors,
 * and every row is mapped by ListItem.
 */
using System.Net;
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;

namespace SOLRITRA.GrpcService.Services;

/// <inheritdoc cref="RpcVisitorBase" />
public partial class VisitorService : RpcVisitor.RpcVisitorBase
{
    /// <summary>
    /// Context that every RPC queries and saves through. Add, Update and Remove only stage changes;
    /// nothing reaches the database until SaveChangesAsync runs.
    /// </summary>
    private readonly AppDbContext _db;

    /// <summary>
    /// Used only by FilterGetAllVisitors and GetAllVisitors, which take the residence, and in one
    /// case the unit, from request.UserId rather than from ids in the request.
    /// </summary>
    private readonly AuthConfig _authConfig;

    /// <summary>
    /// Both dependencies arrive through the constructor and are kept for the life of the instance.
    /// </summary>
    public VisitorService(AppDbContext db, AuthConfig authConfig)
    {
        _db = db;
        _authConfig = authConfig;
    }

    #region User Methods

    /// <summary>
    /// User services
    /// </summary>
    /// <param name="request">VisitorRequest</param>
    /// <param name="context">ServerCallContext</param>
    /// <returns>VisitorResponse</returns>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorResponse> UserInsertVisitor(VisitorRequest request, ServerCallContext context)
    {
        // Every step below runs inside this try, so parse errors and database failures end in the
        // 500 response at the bottom rather than a gRPC fault.
        try
        {
            // The residence is matched by comparing the string form of ResidenceId with
            // request.ResidenceUuid. If none matches, the method returns NotFound before anything
            // is staged.
            var residence = _db.Residences.FirstOrDefault(x => x.ResidenceId.ToString() == request.ResidenceUuid);
            if (residence is null)
                return await Task.FromResult(new VisitorResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = "Residencia no encontrada.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });

            // Loads every visitor not yet checked out, from all residences, into memory. The count
            // on the next line is then done in memory rather than in the database.
            var visitors = _db.Visitors.Where(i => !i.IsCheckOut).ToList();

            // Counts pending visitors that share the requested code. A guard check-out sets
            // IsCheckOut and removes a visitor from this count.
            var pendingWithCode = visitors.Count(i => i.Code == request.Code);

            // Caps pending visitors per code at ten. With 9 pending rows the check passes and the
            // insert makes 10; the next request sees 10 and gets BadRequest.
            if (pendingWithCode >= 10)
                return await Task.FromResult(new VisitorResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = "Has alcanzado el máximo de 10 visitas pre confirmadas. " +
                                  "Gestiona el acceso con un punto de seguridad para poder pre confirmar mas visitas.",
                        Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                        IsOk = false
                    }
                });

            // CheckIn is stamped now even though the guard has not checked the visitor in yet;
            // GuardUpdateVisitor overwrites it. IsPreVisit is always true here, which the
            // date-filtered lists require. Empty UnitId or BuildingId become null. Guid.Parse of
            // an empty or malformed UserId throws, and the catch reports it as 500.
            var addVisitor = new Visitor
            {
                VisitorId = Guid.NewGuid(),
                Name = request.Name,
                VehicleNumber = request.VehicleNumber,
                CheckIn = DateTime.Now,
                Code = request.Code,
                UserId = Guid.Parse(request.UserId),
                UnitId = string.IsNullOrEmpty(request.UnitId) ? null : Guid.Parse(request.UnitId),
                BuildingId = string.IsNullOrEmpty(request.BuildingId) ? null : Guid.Parse(request.BuildingId),
                IsPreVisit = true,
                VisitorType = request.VisitorType,
                DateCreated = DateTime.Now,
                ResidenceId = residence.ResidenceId
            };

            // Only stages the visitor; the single save further down writes it.
            await _db.Visitors.AddAsync(addVisitor);

            // Parses request.UnitId again. An empty UnitId, accepted as null above, makes this
            // parse throw, and the catch turns that into a 500 response.
            var unit = _db.Units.FirstOrDefault(i => i.UnitId == Guid.Parse(request.UnitId));

            // Returning here skips SaveChangesAsync, so this call does not save the staged
            // visitor.
            if (unit is null) return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                    { Message = "Unidad no encontrada.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
            });

            // Overnight visitors get a parking row created already occupied and unavailable. It is
            // linked by Parking.VisitorId, which is how ListItem and the list RPCs find it later.
            // No ParkingNumber is set here.
            if (request.VisitorType == VisitorType.Overnight)
            {
                var parking = new Parking
                {
                    ParkingId = Guid.NewGuid(),
                    ParkingType = ParkingType.Overnight,
                    Available = false,
                    ParkingStatus = ParkingStatus.Occupied,
                    VisitorId = addVisitor.VisitorId,
                    ResidenceId = residence.ResidenceId
                };

                await _db.Parkings.AddAsync(parking);
            }

            // One save writes the visitor and, for overnight visits, its parking row together.
            await _db.SaveChangesAsync();

            // LastInsertId carries the generated Guid so the caller can later address the visit by
            // VisitorId.
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = true,
                Response = "Visita insertada con éxito.",
                LastInsertId = addVisitor.VisitorId.ToString()
            });
        }
        catch (Exception ex)
        {
            // The message joins the exception text and any inner exception text with a space. When
            // there is no inner exception, the text ends with a trailing space.
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            });
        }
    }

    #endregion

    /// <summary>
    /// Insert/Create Visitor
    /// </summary>
    /// <param name="request">VisitorRequest</param>
    /// <param name="context">ServerCallContext</param>
    /// <returns>VisitorResponse</returns>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorResponse> InsertVisitor(VisitorRequest request, ServerCallContext context)
    {
        // Runs the same steps and returns the same responses as UserInsertVisitor, including the
        // ten-pending cap and the overnight parking row, so a change to one usually needs the same
        // change in the other.
        try
        {
            var residence = _db.Residences.FirstOrDefault(x => x.ResidenceId.ToString() == request.ResidenceUuid);
            if (residence is null)
                return await Task.FromResult(new VisitorResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = "Residencia no encontrada.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });

            // Like the user variant, this counts pending visitors across all residences, not only
            // the one resolved above.
            var visitors = _db.Visitors.Where(i => !i.IsCheckOut).ToList();

            var pendingWithCode = visitors.Count(i => i.Code == request.Code);

            if (pendingWithCode >= 10)
                return await Task.FromResult(new VisitorResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = "Has alcanzado el máximo de 10 visitas pre confirmadas. " +
                                  "Gestiona el acceso con un punto de seguridad para poder pre confirmar mas visitas.",
                        Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                        IsOk = false
                    }
                });

            // Same record shape as in UserInsertVisitor: IsPreVisit true, CheckIn stamped at
            // creation, and unit and building null when empty.
            var addVisitor = new Visitor
            {
                VisitorId = Guid.NewGuid(),
                Name = request.Name,
                VehicleNumber = request.VehicleNumber,
                CheckIn = DateTime.Now,
                Code = request.Code,
                UserId = Guid.Parse(request.UserId),
                UnitId = string.IsNullOrEmpty(request.UnitId) ? null : Guid.Parse(request.UnitId),
                BuildingId = string.IsNullOrEmpty(request.BuildingId) ? null : Guid.Parse(request.BuildingId),
                IsPreVisit = true,
                VisitorType = request.VisitorType,
                DateCreated = DateTime.Now,
                ResidenceId = residence.ResidenceId
            };

            await _db.Visitors.AddAsync(addVisitor);

            // As in UserInsertVisitor, the unit check comes after AddAsync, so a missing unit
            // returns before the save and the staged visitor is not saved by this call.
            var unit = _db.Units.FirstOrDefault(i => i.UnitId == Guid.Parse(request.UnitId));

            if (unit is null) return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                    {Message = "Unidad no encontrada.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false}
            });

            if (request.VisitorType == VisitorType.Overnight)
            {
                var parking = new Parking
                {
                    ParkingId = Guid.NewGuid(),
                    ParkingType = ParkingType.Overnight,
                    Available = false,
                    ParkingStatus = ParkingStatus.Occupied,
                    VisitorId = addVisitor.VisitorId,
                    ResidenceId = residence.ResidenceId
                };

                await _db.Parkings.AddAsync(parking);
            }

            // Visitor and optional parking are written in one save; an exception here reaches the
            // catch with nothing saved by this call.
            await _db.SaveChangesAsync();

            return await Task.FromResult(new VisitorResponse
            {
                IsOk = true,
                Response = "Visita insertada con éxito.",
                LastInsertId = addVisitor.VisitorId.ToString()
            });
        }
        catch (Exception ex)
        {
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            });
        }
    }

    /// <summary>
    /// UpdateVisitor
    /// </summary>
    /// <param name="request">VisitorRequest</param>
    /// <param name="context">ServerCallContext</param>
    /// <returns>VisitorResponse</returns>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorResponse> UpdateVisitor(VisitorRequest request, ServerCallContext context)
    {
        try
        {
            // A malformed VisitorId makes Guid.Parse throw, which produces the 500 response below
            // rather than NotFound.
            var ifExists = await _db.Visitors
                .Where(x => x.VisitorId == Guid.Parse(request.VisitorId))
                .FirstOrDefaultAsync();

            if (ifExists is not null)
            {
                // Only a non-empty Name or VehicleNumber overwrites the stored value; an empty
                // string keeps it. No other request field is applied.
                ifExists.Name = !string.IsNullOrEmpty(request.Name) ? request.Name : ifExists.Name;
                ifExists.VehicleNumber = !string.IsNullOrEmpty(request.VehicleNumber)
                    ? request.VehicleNumber
                    : ifExists.VehicleNumber;

                // Update marks the whole entity as modified, so the save writes every column of
                // the row, not only the two fields changed.
                _db.Visitors.Update(ifExists);
                await _db.SaveChangesAsync();
                return await Task.FromResult(new VisitorResponse
                {
                    IsOk = true, Response = $"Tu visita {request.Name} se actualizó con éxito."
                });
            }

            // Reached only when no visitor has the id, and reported as NotFound.
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = "Error actualizando registro de visita.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false
                }
            });
        }
        catch (Exception ex)
        {
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            });
        }
    }

    /// <summary>
    /// Guard CheckIn/Out
    /// </summary>
    /// <param name="request">VisitorRequest</param>
    /// <param name="context">ServerCallContext</param>
    /// <returns>VisitorResponse</returns>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorResponse> GuardUpdateVisitor(VisitorRequest request, ServerCallContext context)
    {
        try
        {
            // A malformed VisitorId throws in Guid.Parse and is reported as 500 by the catch.
            var ifExists = await _db.Visitors
                .Where(x => x.VisitorId == Guid.Parse(request.VisitorId))
                .FirstOrDefaultAsync();

            if (ifExists is not null)
            {
                // IsCheckIn chooses the action: true records a check-in, false a check-out. This
                // RPC has no way to clear either flag again.
                if (request.IsCheckIn)
                {
                    ifExists.IsCheckIn = true;
                    // Replaces the CheckIn time stamped when the visit was created with the actual
                    // arrival time.
                    ifExists.CheckIn = DateTime.Now;

                    if (request.ICProof != null!)
                    {
                        // Stores the proof bytes only when ICProof is present. ToByteArray returns
                        // a copy of the protobuf bytes.
                        ifExists.File = request.ICProof.ToByteArray();
                    }
                }
                else
                {
                    // A check-out takes the visitor out of the pending count used by the insert
                    // RPCs and out of GetAllCheckInVisitors.
                    ifExists.IsCheckOut = true;
                    ifExists.CheckOut = DateTime.Now;
                }

                _db.Visitors.Update(ifExists);

                // The visitor change is saved before the parking step. If the parking lookup or
                // its save then throws, the caller gets a 500 response although the check-in or
                // check-out is already stored.
                await _db.SaveChangesAsync();

                // Looks up the parking row by the visitor's ParkingId.
                var parking = await _db.Parkings.FirstOrDefaultAsync(i => i.ParkingId == ifExists.ParkingId);

                // Runs only on check-out. Setting VisitorId to Guid.Empty detaches the spot, so
                // ListItem and the filtered lists, which match parking by VisitorId, no longer
                // show it for this visitor.
                if (parking is not null && !request.IsCheckIn)
                {
                    parking.VisitorId = Guid.Empty;
                    await _db.SaveChangesAsync();
                }

                return await Task.FromResult(new VisitorResponse
                    {IsOk = true, Response = "Haz actualizado con éxito tu pre visita."});
            }

            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = "Error actualizando registro de visita.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false
                }
            });
        }
        catch (Exception ex)
        {
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            });
        }
    }

    /// <summary>
    /// GetVisitorById
    /// </summary>
    /// <param name="request">VisitorLookupModel</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorRequest> GetVisitorById(VisitorLookupModel request, ServerCallContext context)
    {
        // This RPC has no try/catch, so a malformed id or a missing record surfaces as a gRPC
        // error instead of an ErrorModel.
        var ifExists = await _db.Visitors
            .Where(x => x.VisitorId == Guid.Parse(request.VisitorId))
            .FirstOrDefaultAsync();

        // The residence is reached through the chain visitor, unit, building, residence rather
        // than from visitor.ResidenceId. If any link is missing, the null-forgiving dereference of
        // the previous result throws.
        var unitGet = await _db.Units
            .Where(i => i.UnitId == ifExists!.UnitId)
            .FirstOrDefaultAsync();

        var buildingGet = await _db.Buildings
            .Where(i => i.BuildingId == unitGet!.BuildingId)
            .FirstOrDefaultAsync();

        var residence = await _db.Residences
            .Where(i => i.ResidenceId == buildingGet!.ResidenceId)
            .FirstOrDefaultAsync();

        // Reuses VisitorRequest as the reply shape and fills only these fields; parking, type,
        // user, unit and check-in flags are left unset.
        return new VisitorRequest
        {
            VisitorId = ifExists!.VisitorId.ToString(),
            Name = ifExists.Name,
            CheckIn = ifExists.CheckIn.ToString(),
            CheckOut = ifExists.CheckOut.ToString(),
            Code = ifExists.Code,
            VehicleNumber = ifExists.VehicleNumber,
            ResidenceUuid = residence!.ResidenceId.ToString()
        };
    }

    /// <summary>
    /// FilterGetAllVisitors
    /// </summary>
    /// <param name="request">VisitorRequest</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorsList> FilterGetAllVisitors(VisitorRequest request, ServerCallContext context)
    {
        // Created before the try, so a failure still returns this object with Error set and
        // whatever Items were added before the exception.
        var visitorList = new VisitorsList();

        try
        {
            // Residence and unit come from the user via AuthConfig and not from ids in the
            // request.
            var residence = await _authConfig.GetResidenceByUser(request.UserId);
            var unitGet = await _authConfig.GetUnitByUserId(request.UserId);

            // Convert.ToDateTime parses with the current culture. A null string yields
            // DateTime.MinValue, while an empty or unparsable string throws and lands in the
            // catch.
            var fromDate = Convert.ToDateTime(request.FromDate);
            var toDate = Convert.ToDateTime(request.ToDate);

            // Looks up the building of the user's own unit. It fills BuildingId on every returned
            // item, even though the rows are filtered by the requested unit.
            var building = await _db.Buildings
                .Where(x => x.BuildingId == unitGet.BuildingId)
                .FirstOrDefaultAsync();

            // Looks up the unit named in the request, which selects the rows. A malformed UnitId
            // throws, and the catch reports it.
            var unit = await _db.Units
                .Where(i => i.UnitId == Guid.Parse(request.UnitId))
                .FirstOrDefaultAsync();

            // Only the date parts are compared, so both ends are inclusive: a FromDate and ToDate
            // on the same day return that whole day's pre-visits. Sorting by VisitorId follows
            // Guid order, which for Guid.NewGuid ids is not creation order.
            var visitors = await _db.Visitors.Where(i => i.ResidenceId == residence.ResidenceId
                                                         && i.DateCreated.Value.Date >= fromDate.Date
                                                         && i.DateCreated.Value.Date <= toDate.Date && i.IsPreVisit
                                                         && i.UnitId == unit!.UnitId)
                .OrderByDescending(x => x.VisitorId)
                .ToListAsync();

            // Each item runs its own synchronous queries: two for parking and two re-reading the
            // same visitor. AlreadyValidated is true only when the visitor is both checked in and
            // checked out.
            visitorList.Items.Add(visitors.Select(visitor => new VisitorRequest
            {
                VisitorId = visitor.VisitorId.ToString(),
                ParkingUuid = _db.Parkings.FirstOrDefault(i => i.VisitorId == visitor.VisitorId)?.ParkingId
                    .ToString(),
                ParkingNumber = _db.Parkings.FirstOrDefault(i => i.VisitorId == visitor.VisitorId)?.ParkingNumber,
                AlreadyValidated = _db.Visitors.FirstOrDefault(z => z.VisitorId == visitor.VisitorId)!.IsCheckIn &&
                                   _db.Visitors.FirstOrDefault(z => z.VisitorId == visitor.VisitorId)!.IsCheckOut,
                Name = visitor.Name,
                VehicleNumber = visitor.VehicleNumber,
                CheckIn = visitor.CheckIn.ToString(),
                CheckOut = visitor.CheckOut.ToString(),
                VisitorType = visitor.VisitorType,
                Code = visitor.Code,
                UserId = visitor.UserId.ToString(),
                UnitId = visitor.UnitId.ToString(),
                BuildingId = building!.BuildingId.ToString(),
                ResidenceId = visitor.ResidenceId.ToString(),
                IsCheckIn = visitor.IsCheckIn,
                IsCheckOut = visitor.IsCheckOut
            }));
        }
        catch (Exception e)
        {
            // Only the outer exception message is reported here, unlike the insert and update
            // RPCs, which also append the inner message.
            visitorList.Error = new ErrorModel
            {
                IsOk = false,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                Message = e.Message
            };
        }

        return visitorList;
    }

    /// <summary>
    /// Get All Visitors
    /// </summary>
    /// <param name="request">ResidenceVisitorLookupModel</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorsList> GetAllVisitors(ResidenceVisitorLookupModel request,
        ServerCallContext context)
    {
        // Same flow as FilterGetAllVisitors without the unit filter; errors leave Items as filled
        // so far and set Error.
        var visitorList = new VisitorsList();

        try
        {
            // The residence comes from the caller's user id, so request.ResidenceUuid plays no
            // part in this RPC.
            var residence = await _authConfig.GetResidenceByUser(request.UserId);

            var fromDate = Convert.ToDateTime(request.FromDate);
            var toDate = Convert.ToDateTime(request.ToDate);

            // Inclusive day-granular range over DateCreated, limited to pre-visits of that
            // residence, in descending Guid order.
            var visitors = await _db.Visitors.Where(i => i.ResidenceId == residence.ResidenceId
                                                         && i.DateCreated.Value.Date >= fromDate.Date
                                                         && i.DateCreated.Value.Date <= toDate.Date && i.IsPreVisit)
                .OrderByDescending(x => x.VisitorId)
                .ToListAsync();

            // Each item takes BuildingId from the visitor row itself, so a visit created without a
            // building id has an empty BuildingId here.
            visitorList.Items.Add(visitors.Select(visitor => new VisitorRequest
            {
                VisitorId = visitor.VisitorId.ToString(),
                ParkingUuid = _db.Parkings.FirstOrDefault(i => i.VisitorId == visitor.VisitorId)?.ParkingId
                    .ToString(),
                ParkingNumber = _db.Parkings.FirstOrDefault(i => i.VisitorId == visitor.VisitorId)?.ParkingNumber,
                AlreadyValidated = _db.Visitors.FirstOrDefault(z => z.VisitorId == visitor.VisitorId)!.IsCheckIn &&
                                   _db.Visitors.FirstOrDefault(z => z.VisitorId == visitor.VisitorId)!.IsCheckOut,
                Name = visitor.Name,
                VehicleNumber = visitor.VehicleNumber,
                CheckIn = visitor.CheckIn.ToString(),
                CheckOut = visitor.CheckOut.ToString(),
                VisitorType = visitor.VisitorType,
                Code = visitor.Code,
                UserId = visitor.UserId.ToString(),
                UnitId = visitor.UnitId.ToString(),
                BuildingId = visitor.BuildingId.ToString(),
                ResidenceId = visitor.ResidenceId.ToString(),
                IsCheckIn = visitor.IsCheckIn,
                IsCheckOut = visitor.IsCheckOut
            }));
        }
        catch (Exception e)
        {
            visitorList.Error = new ErrorModel
            {
                IsOk = false,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                Message = e.Message
            };
        }

        return visitorList;
    }

    /// <summary>
    /// GetAllCheckOutVisitors
    /// </summary>
    /// <param name="request">ResidenceVisitorLookupModel</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorsList> GetAllCheckOutVisitors(ResidenceVisitorLookupModel request,
        ServerCallContext context)
    {
        // The IsCheckOut filter is added to the query ResidenceVisitors returns, so it runs in the
        // database. An unknown residence throws inside ListVisitors' try and yields an error list.
        return await ListVisitors(async () => (await ResidenceVisitors(request.ResidenceUuid)).Where(i => i.IsCheckOut));
    }

    /// <summary>
    /// GetAllCheckInVisitors
    /// </summary>
    /// <param name="request">ResidenceVisitorLookupModel</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorsList> GetAllCheckInVisitors(ResidenceVisitorLookupModel request,
        ServerCallContext context)
    {
        var visitorList = new VisitorsList();

        try
        {
            // Loads every not-checked-out visitor from all residences into memory; the loop below
            // keeps only those in the requested residence.
            var visitors = _db.Visitors
                .Where(i => !i.IsCheckOut)
                .ToList();

            // If the residence is unknown, the first loop pass throws on residence! and the list
            // returns with Error set. With no pending visitors at all, the list returns empty
            // without error.
            var residence = await _db.Residences
                .Where(i => i.ResidenceId.ToString() == request.ResidenceUuid)
                .FirstOrDefaultAsync();

            foreach (var visitor in visitors)
            {
                // Matches only when the visitor belongs to the requested residence. This costs one
                // database round trip per pending visitor.
                var ifExists = await _db.Residences
                    .Where(i => i.ResidenceId == residence!.ResidenceId && i.ResidenceId == visitor.ResidenceId)
                    .FirstOrDefaultAsync();

                if (ifExists is null) continue;

                // ResidenceUuid is derived through unit, building and residence. A visitor with no
                // unit finds no unit here, and unitGet! then throws, ending the list with Error
                // set and the items added so far.
                var unitGet = await _db.Units
                    .Where(i => i.UnitId == visitor.UnitId)
                    .FirstOrDefaultAsync();

                var building = await _db.Buildings
                    .Where(i => i.BuildingId == unitGet!.BuildingId)
                    .FirstOrDefaultAsync();

                var residenceBuilding = await _db.Residences
                    .Where(i => i.ResidenceId == building!.ResidenceId)
                    .FirstOrDefaultAsync();

                // These items carry no parking data and no check-in or check-out flags, unlike the
                // items ListItem builds.
                visitorList.Items.Add(new VisitorRequest
                {
                    VisitorId = visitor.VisitorId.ToString(),
                    Name = visitor.Name,
                    VehicleNumber = visitor.VehicleNumber,
                    CheckIn = visitor.CheckIn.ToString(),
                    CheckOut = visitor.CheckOut.ToString(),
                    VisitorType = visitor.VisitorType,
                    Code = visitor.Code,
                    UserId = visitor.UserId.ToString(),
                    UnitId = visitor.UnitId.ToString(),
                    BuildingId = visitor.BuildingId.ToString(),
                    ResidenceId = visitor.ResidenceId.ToString(),
                    ResidenceUuid = residenceBuilding?.ResidenceId.ToString()
                });
            }
        }
        catch (Exception e)
        {
            visitorList.Error = new ErrorModel
            {
                IsOk = false,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                Message = e.Message
            };
        }

        return visitorList;
    }

    /// <summary>
    /// GetAllOvernightParkingVisitors
    /// </summary>
    /// <param name="request">ResidenceVisitorLookupModel</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorsList> GetAllOvernightParkingVisitors(ResidenceVisitorLookupModel request,
        ServerCallContext context)
    {
        // Keeps every overnight visitor of the residence, checked out or not; the filter is
        // composed into the database query.
        return await ListVisitors(async () => (await ResidenceVisitors(request.ResidenceUuid)).Where(i => i.VisitorType == VisitorType.Overnight));
    }

    /// <summary>
    /// GetAllVisitorsByUserId
    /// </summary>
    /// <param name="request">VisitorRequest</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard,User")]
    public override async Task<VisitorsList> GetAllVisitorsByUserId(VisitorRequest request, ServerCallContext context)
    {
        // No residence lookup is needed, so the query is wrapped in Task.FromResult. Guid.Parse of
        // the user id runs when ListVisitors executes the query, inside its try, so a malformed id
        // yields an error list.
        return await ListVisitors(() => Task.FromResult(_db.Visitors.Where(i => i.UserId == Guid.Parse(request.UserId))));
    }

    /// <summary>
    /// DeleteVisitor
    /// </summary>
    /// <param name="request">VisitorLookupModel</param>
    /// <param name="context">ServerCallContext</param>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<VisitorResponse> DeleteVisitor(VisitorLookupModel request, ServerCallContext context)
    {
        // Deletion is limited to the three admin roles; guards and users cannot call this RPC.
        try
        {
            // A malformed VisitorId throws in Guid.Parse and is reported as 500.
            var ifExists = await _db.Visitors.Where(x => x.VisitorId == Guid.Parse(request.VisitorId))
                .FirstOrDefaultAsync();

            if (ifExists is null) return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = "Registro no encontrado. Id de solicitud inválido.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false
                }
            });

            // Removes only the visitor row; this method does not touch any parking row linked to
            // it.
            _db.Visitors.Remove(ifExists);

            await _db.SaveChangesAsync();

            return await Task.FromResult(new VisitorResponse
                {IsOk = true, Response = "Visita eliminada con éxito."});
        }
        catch (Exception ex)
        {
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            });
        }
    }

    /// <summary>The visitors of the query, as GetAllCheckOutVisitors, GetAllOvernightParkingVisitors and GetAllVisitorsByUserId list them.</summary>
    private async Task<VisitorsList> ListVisitors(Func<Task<IQueryable<Visitor>>> query)
    {
        // Builds the reply for the three list RPCs that pass their query here.
        var visitorList = new VisitorsList();

        try
        {
            // The query factory runs inside the try, so failures in building the query, such as an
            // unknown residence, and in executing it both end in Error. Rows are loaded first,
            // then mapped in memory by ListItem, which runs one parking query per row.
            visitorList.Items.Add((await (await query()).ToListAsync()).Select(ListItem));
        }
        catch (Exception e)
        {
            // On failure Items stays empty, because the add above happens in one step after all
            // rows are mapped.
            visitorList.Error = new ErrorModel
            {
                IsOk = false,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                Message = e.Message
            };
        }

        return visitorList;
    }

    /// <summary>The visitors of the residence whose id is <paramref name="residenceUuid"/> (an unknown one fails the list).</summary>
    private async Task<IQueryable<Visitor>> ResidenceVisitors(string residenceUuid)
    {
        // An unknown residenceUuid leaves residence null; residence! in the query below then
        // throws once the query is executed inside ListVisitors' try.
        var residence = await _db.Residences
            .Where(i => i.ResidenceId.ToString() == residenceUuid)
            .FirstOrDefaultAsync();

        // Returned unexecuted so callers can append filters that still run in the database.
        return _db.Visitors.Where(i => i.ResidenceId == residence!.ResidenceId);
    }

    /// <summary>A visitor as ListVisitors shows it.</summary>
    private VisitorRequest ListItem(Visitor visitor)
    {
        // Takes the first parking row linked to this visitor. A spot released at check-out has
        // VisitorId Guid.Empty and no longer matches, so ParkingUuid and ParkingNumber are null
        // for it.
        var parking = _db.Parkings.FirstOrDefault(i => i.VisitorId == visitor.VisitorId);
        // AlreadyValidated reads the row's own flags: true only after both check-in and check-out.
        // ResidenceUuid repeats ResidenceId, unlike GetAllCheckInVisitors, which derives it
        // through the building.
        return new VisitorRequest
        {
            VisitorId = visitor.VisitorId.ToString(),
            ParkingUuid = parking?.ParkingId.ToString(),
            ParkingNumber = parking?.ParkingNumber,
            AlreadyValidated = visitor.IsCheckIn && visitor.IsCheckOut,
            Name = visitor.Name,
            VehicleNumber = visitor.VehicleNumber,
            CheckIn = visitor.CheckIn.ToString(),
            CheckOut = visitor.CheckOut.ToString(),
            VisitorType = visitor.VisitorType,
            Code = visitor.Code,
            UserId = visitor.UserId.ToString(),
            UnitId = visitor.UnitId.ToString(),
            BuildingId = visitor.BuildingId.ToString(),
            ResidenceId = visitor.ResidenceId.ToString(),
            ResidenceUuid = visitor.ResidenceId.ToString(),
            IsCheckIn = visitor.IsCheckIn,
            IsCheckOut = visitor.IsCheckOut
        };
    }
}
