/*
 * Lists the visitors currently inside a residence: those checked in and not yet checked out. The
 * residence comes from the request id. Each matching visitor is enriched with its building name, a
 * unit label, its parking number and the unit owner's and tenant's names and phones, each fetched
 * by its own awaited query. An empty match returns an error model with the NoContent code. Any
 * exception, including a malformed id in Guid.Parse, returns an error model with the
 * InternalServerError code instead of faulting the call.
 */
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using System.Net;

namespace SOLRITRA.GrpcService.Services;

public partial class VisitorService: RpcVisitor.RpcVisitorBase
{
    public async override Task<VisitorsList> findByResidence(ResidenceVisitorLookupModel request, ServerCallContext context)
    {
        VisitorsList resp = new VisitorsList();
        try
        {
            List<VisitorRequest> vrList = new List<VisitorRequest>();
            var residence = new Residence();

            // A null or empty id leaves the new, unsaved Residence in place for the visitor query
            // to compare against. An unknown id makes FindAsync return null, and reading
            // ResidenceName later throws into the catch.
            if (request.ResidenceId != null && request.ResidenceId != "")
            {
                residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
            }

            // A visitor counts as present only while both flags agree: IsCheckIn true and
            // IsCheckOut false.
            var visitors = await _db.Visitors.Where(x => x.Residence == residence && x.IsCheckIn == true && x.IsCheckOut == false).ToListAsync();

            if (visitors.Count > 0)
            {
                foreach (var visitor in visitors)
                {
                    var building = await _db.Buildings.Where(x => x.BuildingId == visitor.BuildingId).SingleOrDefaultAsync();
                    // SingleOrDefaultAsync returns null for a missing unit, and the UnitId
                    // concatenation below would then throw, ending the whole call in the catch.
                    var unit = await _db.Units.Where(x => x.UnitId == visitor.Unit.UnitId).SingleOrDefaultAsync();

                    var parking = await _db.Parkings.Where(x => x.ParkingId == visitor.ParkingId).SingleOrDefaultAsync();
                   
                    // The unit is fetched again with UnitDocs included, solely to read its UserId
                    // (owner) and Tenant (tenant user id).
                    var ifExists = await _db.Units.Where(i => i.UnitId == visitor.Unit.UnitId).Include(r => r.UnitDocs).FirstOrDefaultAsync();

                    // Owner and Tenant are set only when their users exist, so either one may be
                    // absent from the reply.
                    OwnerTenantIfo ownerTenantInfo = new OwnerTenantIfo();

                    if (ifExists != null)
                    {
                        var owner = await _db.Users.Where(i => i.UserId == ifExists.UserId).FirstOrDefaultAsync();

                        if (owner != null)
                        {
                            var ownerUser = new UserRequest();
                            ownerUser.FirstName = owner.FirstName;
                            ownerUser.LastName = owner.LastName;
                            ownerUser.PhoneNumber = owner.PhoneNumber;

                            ownerTenantInfo.Owner = ownerUser;
                        }
                        var tenant = await _db.Users.Where(x => x.UserId == ifExists.Tenant).FirstOrDefaultAsync();

                        if (tenant != null)
                        {
                            var tenantUser = new UserRequest();
                            tenantUser.FirstName = tenant.FirstName;
                            tenantUser.LastName = tenant.LastName;
                            tenantUser.PhoneNumber = tenant.PhoneNumber;

                            ownerTenantInfo.Tenant = tenantUser;
                        }
                    }

                    // The unit label concatenates prefix, floor and number directly, so "B", "1",
                    // "102" becomes "B1102". ResidenceId and BuildingId hold names.
                    var data = new VisitorRequest
                    {
                        VisitorId = visitor.VisitorId.ToString(),
                        Name = visitor.Name,
                        VehicleNumber = visitor.VehicleNumber,
                        ResidenceId = residence.ResidenceName,
                        BuildingId = building?.BuildingName,
                        UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                        ParkingId = parking != null ? parking.ParkingNumber.ToString() : "0",
                        ICNumber = visitor.ICNumber,
                        PerpouseOfVisit = visitor.PerpouseOfVisit,
                        VisitBy = visitor.VisitBy,
                        IsPreVisit = visitor.IsPreVisit,
                        CheckIn = visitor.CheckIn.ToString(),
                        OwnerTenantIfo = ownerTenantInfo
                    };

                    vrList.Add(data);
                }

                resp.Items.AddRange(vrList);

                return await Task.FromResult(resp);
            }
            else
            {
                // Reached only when no visitor matched; Items stays empty.
                resp.Error = new ErrorModel
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false
                };
                return await Task.FromResult(resp);
            }

        }
        catch (Exception ex)
        {
            resp.Error = new ErrorModel
            {
                Message = ex.Message + ' ' + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };
            return await Task.FromResult(resp);
        }
    }
}
