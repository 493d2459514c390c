/*
 * Looks up a visitor by id and, if it exists, has not checked in and was created within the last
 * four hours, copies its details into a VisitorRequest reply. Otherwise the reply carries only an
 * ErrorModel: 400 for a used or expired code, 500 for a missing creation date, 404 for no row.
 * Exceptions are caught and returned the same way as 500, so the RPC itself does not fail.
 */
using System.Net;
using System.Linq.Expressions;
using System.Text.Json;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
    public partial class VisitorService : RpcVisitor.RpcVisitorBase
    {
        public override async Task<VisitorRequest> LoadVisitorData(VisitorLookupModel request, ServerCallContext context)
        {
            VisitorRequest model = new VisitorRequest();
            try
            {
                // Guid.Parse throws on a malformed id, which lands in the catch below as a 500
                // rather than a 404.
                var visitor = await _db.Visitors.Where(i => i.VisitorId == Guid.Parse(request.VisitorId))
                .FirstOrDefaultAsync();
                if (visitor is not null)
                {
                    // Check-in is tested before age, so a code that is both used and old is
                    // reported as used.
                    if (visitor.IsCheckIn)
                    {
                        model.Error = new ErrorModel
                        {
                            Message = "El código ya ha sido utilizado. El visitante ya ha hecho check-in.",
                            Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                            IsOk = false
                        };
                        return await Task.FromResult(model);
                    }

                    if (visitor.DateCreated is not null)
                    {
                        // The age is measured against local time, so DateCreated must be on the
                        // same clock. Example: created 09:00, checked at 13:30 gives 4.5 hours and
                        // is rejected; exactly 4.0 hours still passes.
                        var hoursDifference = DateTime.Now - visitor.DateCreated.Value;
                        if (hoursDifference.TotalHours > 4.0)
                        {
                            model.Error = new ErrorModel
                            {
                                Message = "El código ha expirado. Han pasado más de 4 horas desde su generación.",
                                Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                                IsOk = false
                            };
                            return await Task.FromResult(model);
                        }
                    }
                    else
                    {
                        // With no creation date the age rule can't be applied, so the code is
                        // refused as a server-side fault rather than let through.
                        model.Error = new ErrorModel
                        {
                            Message = "No se pudo verificar la fecha de creación del registro.",
                            Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                            IsOk = false
                        };
                        return await Task.FromResult(model);
                    }

                    model.VisitorId = visitor.VisitorId.ToString();
                    model.Name = visitor.Name;
                    model.VehicleNumber = visitor.VehicleNumber;
                    // Residence, Building and Unit load on first read; a visitor without one gives
                    // null, which these wrapper fields take.
                    model.ResidenceId = visitor.Residence?.ResidenceName;
                    model.BuildingId = visitor.Building?.BuildingName;
                    // The parts are joined with no separator; prefix "A", floor 3 and number 12
                    // give "A312".
                    model.UnitId = visitor.Unit != null ? $"{visitor.Unit.UnitPrefix}{visitor.Unit.UnitFloorNumber}{visitor.Unit.UnitNumber}" : null; 
                    model.ICNumber = visitor.ICNumber;
                    model.PerpouseOfVisit = visitor.PerpouseOfVisit;
                    model.VisitBy = visitor.VisitBy;
                    model.IsPreVisit = visitor.IsPreVisit;
                    model.IsCheckIn = visitor.IsCheckIn;
                    model.IsCheckOut = visitor.IsCheckOut;
                    // On success Error is left unset, which is how callers tell success from
                    // failure.
                    return await Task.FromResult(model);
                }

                model.Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                return await Task.FromResult(model);
            }
            catch (Exception ex)
            {
                // A new reply is built so that fields copied before the failure are not sent along
                // with the error.
                var resp = new VisitorRequest();
                // When there is no inner exception the null-conditional adds nothing, leaving only
                // a trailing space.
                resp.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(resp);
            }
        }
    }
}
