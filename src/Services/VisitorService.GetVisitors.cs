using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Services;
using SOLRITRA.Utility;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
    public partial class VisitorService : RpcVisitor.RpcVisitorBase
    {
        public override async Task<VisitorsList> GetVisitors(VisitorRequest request, ServerCallContext context)
        {
            var list = new VisitorsList();
            try
            {
                var data = new List<VisitorRequest>();
                var fromDate = DateTime.Parse(request.DateCreated);
                var toDate = DateTime.Parse(request.DateModified).Date.AddDays(1).AddTicks(-1);
                var residence = new Residence();
                if (request.ResidenceId != null && request.ResidenceId != "") residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                
                var result = await _db.Visitors.Where(x => x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();
                if (request.BuildingId != Guid.Empty.ToString()) result = await _db.Visitors.Where(x => x.Building.BuildingId == Guid.Parse(request.BuildingId) && x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();
                if (request.UnitId != Guid.Empty.ToString()) result = await _db.Visitors.Where(x => x.Unit.UnitId == Guid.Parse(request.UnitId) && x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();

                if (request.BuildingId != Guid.Empty.ToString() && request.UnitId != Guid.Empty.ToString()) result = await _db.Visitors.Where(x => x.Unit.UnitId == Guid.Parse(request.UnitId) && x.Building.BuildingId == Guid.Parse(request.BuildingId) && x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();

                if (request.Status == "1") result = result.Where(i => !i.IsCheckOut).ToList();
                if (request.Status == "2") result = result.Where(i => i.IsCheckOut).ToList();

                if (result.Count > 0)
                {
                    foreach (var i in result)
                    {
                        var building = await _db.Buildings.SingleOrDefaultAsync(x => x.BuildingId == i.BuildingId);
                        var unit = await _db.Units.SingleOrDefaultAsync(x => x.UnitId == i.Unit.UnitId);
                        Parking parking = null;
                        if (i.IsPreVisit == false)
                        {
                            parking = await _db.Parkings.SingleOrDefaultAsync(x => x.ParkingId == i.ParkingId);
                        }

                        data.Add(new VisitorRequest()
                        {
                            VisitorId = i.VisitorId.ToString(),
                            Name = i.Name,
                            VehicleNumber = i.VehicleNumber,
                            ResidenceId = residence.ResidenceName,
                            BuildingId = building?.BuildingName,
                            UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                            ICNumber = i.ICNumber,
                            PerpouseOfVisit = i.PerpouseOfVisit,
                            VisitBy = i.VisitBy,
                            IsPreVisit = i.IsPreVisit,
                            ParkingId = parking == null ? "" : parking.ParkingNumber.ToString(),
                            IsCheckIn = i.IsCheckIn,
                            IsCheckOut = i.IsCheckOut,
                            CheckIn = i.CheckIn.ToString(),
                            CheckOut = i.CheckOut.ToString(),
                            ICProof = ByteString.CopyFrom(i.File ?? new byte[0])
                        });
                    }
                    list.Items.AddRange(data);
                }
                else
                {
                    list.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                }
            }
            catch (Exception ex)
            {
                list.Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
            }
            return list;
        }
    }
}
