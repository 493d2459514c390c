/*
 * Lists a residence's visitors who are checked in, not checked out, carry a check-in time and have
 * a matching parking row. Each one is enriched into a VisitorRequest with building name, unit
 * label, parking number and the unit's owner and tenant contact details. The residence is resolved
 * first, the visitor query runs once, and then each visitor triggers further awaited queries in
 * sequence. No matching visitors gives a NoContent error model, and any exception gives an
 * InternalServerError error model, always inside a normal reply.
 */
using System.Net;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
    public partial class VisitorService : RpcVisitor.RpcVisitorBase
    {
        public override async Task<VisitorsList> getPreVisitorListing(ResidenceVisitorLookupModel request, ServerCallContext context)
        {
            var result = new VisitorsList();

            try
            {
                var visitorsList = new List<VisitorRequest>();
                var residence = new Residence();
                // A null or empty id keeps an unsaved Residence as the filter value. An id with no
                // row makes residence null, so reading ResidenceName below throws into the catch.
                if (request.ResidenceId != null && request.ResidenceId != "")
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }
                // Beyond the presence flags, rows with a null CheckIn are excluded, and CheckIn is
                // compared with the clock value at query time.
                var visitors = await _db.Visitors.Where(x => x.Residence == residence && x.IsCheckIn == true && x.IsCheckOut == false && x.CheckIn != null && x.CheckIn != DateTime.Now).ToListAsync();
                if (visitors.Count > 0)
                {
                    foreach (var visitor in visitors)
                    {
                        // The building is matched through the visitor's Building navigation; the !
                        // only silences nullable warnings. BuildingName is read without a null
                        // check below, so a missing building throws into the catch.
                        var building = await _db.Buildings.Where(x => x.BuildingId == visitor.Building!.BuildingId).SingleOrDefaultAsync();
                        var unit = await _db.Units.Where(x => x.UnitId == visitor.Unit!.UnitId).SingleOrDefaultAsync();
                        var parking = await _db.Parkings.Where(x => x.ParkingId == visitor.ParkingId).SingleOrDefaultAsync();
                        var ifExists = await _db.Units.Where(i => i.UnitId == visitor.Unit!.UnitId).Include(r => r.UnitDocs).FirstOrDefaultAsync();

                        // Visitors whose ParkingId matches no parking row are skipped silently. So
                        // a non-empty visitor set can still return an empty Items with no Error
                        // set.
                        if (parking != null)
                        {
                            var ownerTenantIfo = new OwnerTenantIfo();
                            if (ifExists != null)
                            {
                                var getUser = await _db.Users.Where(i => i.UserId == ifExists.UserId).FirstOrDefaultAsync();
                                if (getUser != null)
                                {
                                    var owner = new UserRequest();
                                    owner.FirstName = getUser.FirstName;
                                    owner.LastName = getUser.LastName;
                                    owner.PhoneNumber = getUser.PhoneNumber;
                                    ownerTenantIfo.Owner = owner;
                                }
                                var getTenant = await _db.Users.Where(i => i.UserId == ifExists.Tenant).FirstOrDefaultAsync();
                                if (getTenant != null)
                                {
                                    var tenant = new UserRequest();
                                    tenant.FirstName = getTenant.FirstName;
                                    tenant.LastName = getTenant.LastName;
                                    tenant.PhoneNumber = getTenant.PhoneNumber;
                                    ownerTenantIfo.Tenant = tenant;
                                }
                            }
                            // Inside this branch parking is never null, so ParkingId always
                            // carries the parking number. The unit label joins prefix, floor and
                            // number with no separator.
                            var visitorRequest = new VisitorRequest()
                            {
                                VisitorId = visitor.VisitorId.ToString(),
                                Name = visitor.Name,
                                VehicleNumber = visitor.VehicleNumber,
                                ResidenceId = residence.ResidenceName,
                                BuildingId = building.BuildingName,
                                UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                                ICNumber = visitor.ICNumber,
                                PerpouseOfVisit = visitor.PerpouseOfVisit,
                                VisitBy = visitor.VisitBy,
                                IsPreVisit = visitor.IsPreVisit,
                                ParkingId = parking == null ? "0" : parking.ParkingNumber.ToString(),
                                CheckIn = visitor.CheckIn.ToString(),
                                OwnerTenantIfo = ownerTenantIfo
                            };
                            visitorsList.Add(visitorRequest);
                        }

                    }
                    // The skipped visitors simply never appear here; Items holds only those added
                    // in the loop.
                    result.Items.AddRange(visitorsList);

                    return await Task.FromResult(result);
                }
                else
                {
                    // Only an empty visitor query reaches here, not a list emptied by the parking
                    // filter.
                    result.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false,
                    };

                    return await Task.FromResult(result);
                }
            }
            catch (Exception ex)
            {
                // The message is the exception's message, a space, then the inner exception's
                // message or nothing.
                result.Error = new ErrorModel
                {
                    Message = ex.Message + ' ' + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                };

                return await Task.FromResult(result);
            }
        }
    }
}
