/*
 * Lists the visitors of one residence who have checked out, and returns them as a gRPC reply. It
 * resolves the residence from the request id and loads the visitors whose IsCheckOut is true. For
 * each visitor it then looks up the building, unit, parking and the unit's owner and tenant users,
 * one query at a time, and flattens them into display strings on a VisitorRequest. An empty match
 * comes back as an error model with the NoContent code. Any exception, such as a malformed id
 * failing Guid.Parse, comes back as an error model with the InternalServerError code, so the call
 * itself never faults.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;

namespace SOLRITRA.GrpcService.Services {
    public partial class VisitorService : RpcVisitor.RpcVisitorBase {


        /// <summary>
        /// Every outcome travels inside the reply, so callers must read Error and IsOk rather than
        /// expect an RpcException.
        /// </summary>
        public override async Task<VisitorsList> VisitorFind(ResidenceVisitorLookupModel request,
            ServerCallContext context)
        {
            VisitorsList result = new VisitorsList();
            try
            {
                    var visitorList = new List<VisitorRequest>();
                    var residence = new Residence();
                    // With a null or empty id, the residence stays a new, unsaved instance, and
                    // the query below compares visitors against that instance. FindAsync returns
                    // null for an id with no row, and the later read of ResidenceName then throws
                    // into the catch.
                    if (request.ResidenceId != null && request.ResidenceId != "")
                        residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                   
                        // Only IsCheckOut is filtered here; check-in state plays no part in this
                        // list.
                        var lst = await _db.Visitors.Where(x => x.Residence == residence &&  x.IsCheckOut == true  ).ToListAsync();
                        // The empty branch is an error reply, so a residence with no checked-out
                        // visitors never returns an empty Items with IsOk untouched.
                        if (lst.Count > 0)
                        {
                            foreach(var item in lst)
                            {
                              
                            
                            // Each visitor costs up to six more queries, awaited one after
                            // another. SingleOrDefaultAsync gives null when no row matches and
                            // throws when more than one does.
                            var building = await _db.Buildings.Where(x => x.BuildingId == item.BuildingId).SingleOrDefaultAsync();
                            // A unit that is not found leaves unit null, and building the UnitId
                            // string below then throws into the catch, failing the whole list.
                            var unit = await _db.Units.Where(x => x.UnitId == item.Unit.UnitId).SingleOrDefaultAsync();
                            var parking = await _db.Parkings.Where(x => x.ParkingId == item.ParkingId).SingleOrDefaultAsync();
                            // The same unit is loaded again with UnitDocs included, but only its
                            // UserId and Tenant are read from it.
                            var ifExists = await _db.Units.Include(r =>r.UnitDocs).FirstOrDefaultAsync(i => i.UnitId == item.Unit.UnitId);
                            // Stays empty when the unit is missing. Owner and Tenant are each left
                            // unset when no user matches.
                            OwnerTenantIfo ownerTenantIfo = new OwnerTenantIfo();
                            if (ifExists != null)
                            {
                                var unitOwner = await _db.Users.FirstOrDefaultAsync(i => i.UserId == ifExists.UserId);

                                if (unitOwner != null)
                                {
                                    UserRequest owner = new UserRequest()
                                    {
                                        FirstName = unitOwner.FirstName,
                                        LastName = unitOwner.LastName,
                                        PhoneNumber = unitOwner.PhoneNumber,
                                    };

                                    ownerTenantIfo.Owner = owner;
                                }

                                // Tenant holds a user id: the tenant is the user whose UserId
                                // equals it.
                                var unitTenant = await _db.Users.FirstOrDefaultAsync(i => i.UserId == ifExists.Tenant);

                                if (unitTenant != null)
                                {
                                    UserRequest tenant = new UserRequest()
                                    {
                                        FirstName = unitTenant.FirstName,
                                        LastName = unitTenant.LastName,
                                        PhoneNumber = unitTenant.PhoneNumber,
                                    };

                                    ownerTenantIfo.Tenant = tenant;
                                }
                            }
                            // ResidenceId and BuildingId carry names, not ids. UnitId joins
                            // prefix, floor and number with no separator: "A", "1", "101" gives
                            // "A1101". A visitor without a parking row gets an empty ParkingId.
                            VisitorRequest visitorRequest = new VisitorRequest()
                            {
                                VisitorId = item.VisitorId.ToString(),
                                Name = item.Name,
                                VehicleNumber = item.VehicleNumber,
                                ResidenceId = residence.ResidenceName,
                                BuildingId = building?.BuildingName,
                                UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                                ParkingId = parking == null ? ""   : parking.ParkingNumber.ToString(),
                                ICNumber = item.ICNumber,
                                PerpouseOfVisit = item.PerpouseOfVisit,
                                VisitBy = item.VisitBy,
                                IsPreVisit = item.IsPreVisit,
                                CheckOut = item.CheckOut.ToString(),
                                OwnerTenantIfo = ownerTenantIfo,
                        };

                            visitorList.Add(visitorRequest);
                        }
                            result.Items.AddRange(visitorList);

                        return await Task.FromResult(result); 
                

                    }
                    else
                    {
                        // Code is 204 (NoContent), and Items stays empty.
                        result.Error = new ErrorModel
                        {
                            Message = "Registro no encontrado",
                            Code = (int)HttpStatusCode.NoContent,
                            IsOk = false
                        };
                        return await Task.FromResult(result);
                    }
                    
                }
                catch (Exception ex)
                {
                    // Joins the exception's message and its inner exception's message, if any,
                    // with a space.
                    result.Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = (int)HttpStatusCode.InternalServerError,
                        IsOk = false
                    };
                    return await Task.FromResult(result);
                }
        }
    }
}
