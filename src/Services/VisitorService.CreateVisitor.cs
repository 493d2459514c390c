/*
 * Lists visitors rather than creating one. It finds the first unit the user owns or rents, loads
 * the visitors recorded for that unit and the given residence, and maps each one to a
 * VisitorRequest with display names in place of ids. Building and unit are read with one query
 * each per visitor. No unit or no visitors gives an error body with a NoContent code, and
 * exceptions give an InternalServerError code.
 */
using Google.Protobuf.Collections;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using SOLRITRA.Utility.Models;
using static Google.Protobuf.WellKnownTypes.Empty;

namespace SOLRITRA.GrpcService.Services
{
    public partial class VisitorService : RpcVisitor.RpcVisitorBase
    {
        public override async Task<VisitorsList> CreateVisitor(VisitorRequest request, ServerCallContext context)
        {
            // Created before the try so the catch can attach its error to the same object that is
            // returned.
            VisitorsList result = new();
            try
            {
                List<VisitorRequest> visitors = new ();
                // Without a ResidenceId the filter below compares against a new, unsaved
                // Residence; if an id is given but matches nothing, FindAsync yields null, and
                // reading its name for a listed visitor throws into the catch.
                Residence residence = new() ;
                if (request.ResidenceId != null && request.ResidenceId != "")
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

                // Only one unit is used, even if the user owns or rents several.
                Unit userUnit = await _db.Units.Where(x => x.User.UserId == Guid.Parse(request.UserId) || x.Tenant == Guid.Parse(request.UserId)).Include(i=> i.User).FirstOrDefaultAsync();
                if (userUnit is not null)
                {
                    List<Visitor> list = await _db.Visitors.Where(x => x.Residence == residence
                    && x.Unit.UnitId == userUnit.UnitId).ToListAsync();

                    if (list.Count > 0)
                    {
                        foreach (var item in list)
                        {
                            Building building = await _db.Buildings.Where(x => x.BuildingId == item.BuildingId)
                                .SingleOrDefaultAsync();

                            Unit unit = await _db.Units.Where(x => x.UnitId == item.Unit.UnitId).SingleOrDefaultAsync();

                            // ResidenceId, BuildingId and UnitId carry display names and a unit
                            // label here, not ids.
                            VisitorRequest visitorModel = new VisitorRequest()
                            {
                                VisitorId = item.VisitorId.ToString(),
                                Name = item.Name,
                                VehicleNumber = item.VehicleNumber,
                                ResidenceId = residence.ResidenceName,
                                BuildingId = building?.BuildingName,
                                UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                                ICNumber = item.ICNumber,
                                PerpouseOfVisit = item.PerpouseOfVisit,
                                VisitBy = item.VisitBy,
                                IsPreVisit = item.IsPreVisit,
                                ParkingId = item.ParkingId.ToString(),
                                CheckIn = item.CheckIn.ToString()
                            };

                            visitors.Add(visitorModel);
                        }
                        result.Items.AddRange(visitors);
                        result = await Task.FromResult(result);
                    }
                    else
                    {
                        // A unit with no matching visitors yields this error with a NoContent
                        // code.
                        result.Error = new ErrorModel()
                        {
                            Message = "Registro no encontrado",
                            Code = Convert.ToInt32(System.Net.HttpStatusCode.NoContent),
                            IsOk = false
                        };
                        result = await Task.FromResult(result);
                    }
                }
                else
                {
                    result.Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NoContent),
                        IsOk = false
                    };
                    result = await Task.FromResult(result);
                }
                
            }
            catch(Exception ex)
            {
                result.Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                result = await Task.FromResult(result);
            }
            // Every branch returns this object, with either Items filled or Error set.
            return result;
        }
    }
}
