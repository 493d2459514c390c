/*
 * Lists a residence's visitors checked in within a date range, newest first, optionally narrowed
 * to a building, a unit, and open or checked-out status. The request's DateCreated and
 * DateModified carry the range. Each matching visitor is mapped with its building name, unit
 * label, parking number and ID proof bytes, using extra queries per visitor. An empty result sets
 * a NoContent error, and exceptions set an InternalServerError error.
 */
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
                // DateTime.Parse follows the server's culture, and unparseable text throws into
                // the catch.
                var fromDate = DateTime.Parse(request.DateCreated);
                // toDate is the last tick of the DateModified day (its midnight plus one day minus
                // one tick); the queries recompute the same bound from it, so the range covers
                // both whole end days.
                var toDate = DateTime.Parse(request.DateModified).Date.AddDays(1).AddTicks(-1);
                var residence = new Residence();
                // With no ResidenceId, the filter matches visitors against the id of a new,
                // unsaved Residence.
                if (request.ResidenceId != null && request.ResidenceId != "") residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                
                var result = await _db.Visitors.Where(x => x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();
                // The text of Guid.Empty in BuildingId or UnitId means no filter; each filter
                // reruns the whole query and replaces the previous result.
                if (request.BuildingId != Guid.Empty.ToString()) result = await _db.Visitors.Where(x => x.Building.BuildingId == Guid.Parse(request.BuildingId) && x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();
                if (request.UnitId != Guid.Empty.ToString()) result = await _db.Visitors.Where(x => x.Unit.UnitId == Guid.Parse(request.UnitId) && x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();

                // Runs only when both filters are set, replacing the unit-only result with one
                // also bound to the building.
                if (request.BuildingId != Guid.Empty.ToString() && request.UnitId != Guid.Empty.ToString()) result = await _db.Visitors.Where(x => x.Unit.UnitId == Guid.Parse(request.UnitId) && x.Building.BuildingId == Guid.Parse(request.BuildingId) && x.Residence.ResidenceId == residence.ResidenceId && x.CheckIn >= fromDate.Date && x.CheckIn <= toDate.Date.AddDays(1).AddTicks(-1)).OrderByDescending(i => i.CheckIn).ToListAsync();

                // Status "1" keeps visitors not yet checked out and "2" keeps those checked out,
                // applied in memory; any other value keeps both.
                if (request.Status == "1") result = result.Where(i => !i.IsCheckOut).ToList();
                if (request.Status == "2") result = result.Where(i => i.IsCheckOut).ToList();

                if (result.Count > 0)
                {
                    foreach (var visitor in result)
                    {
                        var building = await _db.Buildings.SingleOrDefaultAsync(x => x.BuildingId == visitor.BuildingId);
                        var unit = await _db.Units.SingleOrDefaultAsync(x => x.UnitId == visitor.Unit.UnitId);
                        Parking parking = null;
                        // Parking is looked up only for visits that are not pre-visits, and the
                        // output ParkingId carries the ParkingNumber, or an empty string when no
                        // parking is found.
                        if (visitor.IsPreVisit == false)
                        {
                            parking = await _db.Parkings.SingleOrDefaultAsync(x => x.ParkingId == visitor.ParkingId);
                        }

                        data.Add(new VisitorRequest()
                        {
                            VisitorId = visitor.VisitorId.ToString(),
                            Name = visitor.Name,
                            VehicleNumber = visitor.VehicleNumber,
                            ResidenceId = residence.ResidenceName,
                            BuildingId = building?.BuildingName,
                            UnitId = unit.UnitPrefix + unit.UnitFloorNumber + unit.UnitNumber,
                            ICNumber = visitor.ICNumber,
                            PerpouseOfVisit = visitor.PerpouseOfVisit,
                            VisitBy = visitor.VisitBy,
                            IsPreVisit = visitor.IsPreVisit,
                            ParkingId = parking == null ? "" : parking.ParkingNumber.ToString(),
                            IsCheckIn = visitor.IsCheckIn,
                            IsCheckOut = visitor.IsCheckOut,
                            CheckIn = visitor.CheckIn.ToString(),
                            CheckOut = visitor.CheckOut.ToString(),
                            ICProof = ByteString.CopyFrom(visitor.File ?? new byte[0])
                        });
                    }
                    list.Items.AddRange(data);
                }
                else
                {
                    // When nothing matches after all filters, Items stays empty and this NoContent
                    // error is set.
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
