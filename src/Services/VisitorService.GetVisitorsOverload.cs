/*
 * Returns the visitor records of one residence as a gRPC response, reporting failure in the
 * response's Error field instead of throwing. It resolves the optional residence id and loads the
 * visitors of that residence. It then looks up each visitor's building and unit to turn their ids
 * into display names, and puts the mapped records into Items.
 */
using System.Net;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services;
public partial class VisitorService : RpcVisitor.RpcVisitorBase
{
    public async Task<VisitorsList> GetVisitors(ResidenceVisitorLookupModel request, ServerCallContext context)
    {
        VisitorsList result = new();
        try
        {
            List<VisitorRequest> list = new();
            Residence residence = new();
            // A malformed id makes Guid.Parse throw, which leads to the catch below with code 500.
            // An empty id leaves the freshly constructed Residence as the filter value.
            if (request.ResidenceId != null && request.ResidenceId != "")
            {
                residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
            }

            var query = await _db.Visitors.Where(x => x.Residence == residence).ToListAsync();
            if (query.Count != 0)
            {
                foreach (var item in query)
                {
                    // Two extra queries run for each visitor, and SingleOrDefaultAsync throws if
                    // more than one row matches.
                    var building = await _db.Buildings.Where(x => x.BuildingId == item.Building.BuildingId).SingleOrDefaultAsync();
                    var unit = await _db.Units.Where(x => x.UnitId == item.Unit.UnitId).SingleOrDefaultAsync();
                    // The id fields carry names, not ids: the unit label joins prefix, floor and
                    // number, so "A", 3 and 12 give "A312".
                    VisitorRequest visitorRequest = new()
                    {
                        VisitorId = item.VisitorId.ToString(),
                        Name = item.Name,
                        VehicleNumber = item.VehicleNumber,
                        ResidenceId = residence.ResidenceName,
                        BuildingId = building.BuildingName,
                        UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                        ICNumber = item.ICNumber,
                        PerpouseOfVisit = item.PerpouseOfVisit,
                        VisitBy = item.VisitBy,
                        IsPreVisit = item.IsPreVisit,
                        ParkingId = item.ParkingId.ToString(),
                        IsCheckIn = item.IsCheckIn,
                        IsCheckOut = item.IsCheckOut,
                        CheckIn = item.CheckIn.ToString(),
                        CheckOut = item.CheckOut.ToString(),
                        ICProof = Google.Protobuf.ByteString.CopyFrom(item.File),
                    };
                    list.Add(visitorRequest);
                }
                result.Items.AddRange(list);

                return await Task.FromResult(result);
            }

            // This runs only when no visitor matched, so Items stays empty and the code is 204.
            result.Error = new ErrorModel
            {
                Message = "Registro no encontrado",
                Code = Convert.ToInt32(HttpStatusCode.NoContent),
                IsOk = false
            };

            return await Task.FromResult(result);
        }
        catch (Exception ex)
        {
            // When there is no inner exception, the message just ends with a trailing space.
            result.Error = new ErrorModel
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };

            return await Task.FromResult(result);
        }
    }
}
