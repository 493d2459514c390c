/*
 * Records a pre-registered visit. It finds a unit the requesting user owns or rents, builds a
 * Visitor marked as a pre-visit and not yet checked in, saves it, and returns a confirmation text.
 * User, residence, unit and building are attached only when both UserId and ResidenceId are
 * present; otherwise the visitor is stored without them. Failures come back as an error body with
 * IsOk false.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
    public partial class VisitorService : RpcVisitor.RpcVisitorBase
    {
        public override async Task<VisitorResponse> AddVisitor(VisitorRequest request, Grpc.Core.ServerCallContext context)
        {
            try
            {
                // The user may be the unit's owner or its Tenant; an empty or malformed UserId
                // makes Guid.Parse throw and the catch below reports it.
                Unit? unit = await this._db.Units.Where(i => i.User!.UserId == Guid.Parse(request.UserId) || i.Tenant == Guid.Parse(request.UserId)).Include(i => i.User).FirstOrDefaultAsync();

                // When no unit matches, the call still answers IsOk true with a message saying the
                // user has no property, and nothing is saved.
                if (unit != null)
                {

                    User? user = null;
                    Residence residence = null;
                    Building? building = null;
                    Unit? visitedUnit = null;

                    if (request.UserId != null && request.UserId != "" && request.ResidenceId != null && request.ResidenceId != "")
                    {
                        user = await this._db.Users.FindAsync(Guid.Parse(request.UserId!));
                        residence = await this._db.Residences.FindAsync(Guid.Parse(request.ResidenceId!))!;
                        // The visitor is linked to the unit found above, and its building is
                        // looked up by that unit's Building id.
                        visitedUnit = unit;
                        building = await this._db.Buildings.Where(i => i.BuildingId == visitedUnit.Building!.BuildingId).SingleOrDefaultAsync();
                    }

                    // IsPreVisit true with IsCheckIn and IsCheckOut false marks an invitation not
                    // yet used; DateCreated takes the server's local time.
                    Visitor visitor = new Visitor
                    {
                        VisitorId = Guid.NewGuid(),
                        Residence = residence!,
                        Building = building!,
                        Unit = visitedUnit!,
                        Name = request.Name,
                        ICNumber = request.ICNumber,
                        PerpouseOfVisit = request.PerpouseOfVisit,
                        VisitBy = request.VisitBy,
                        VehicleNumber = request.VehicleNumber,
                        IsPreVisit = true,
                        User = user!,
                        IsCheckIn = false,
                        IsCheckOut = false,
                        DateCreated = DateTime.Now,
                    };

                    this._db.Visitors.Add(visitor);
                    // The visitor is inserted in a single save; a failure here reaches the catch
                    // and nothing is stored.
                    await this._db.SaveChangesAsync();

                    return await Task.FromResult(new VisitorResponse
                    {
                        IsOk = true,
                        Response = "La invitación se ha guardado correctamente. Proceda a compartir la captura de pantalla de la invitación con el visitante. Recuerde que el tiempo de vigencia es de 4 Horas."
                    });
                }
                else
                    return await Task.FromResult(new VisitorResponse { IsOk = true, Response = "Lo siento, no tienes una propiedad." });

            }
            catch (Exception ex)
            {
                // Exceptions return IsOk false with an internal-server-error code and the joined
                // exception messages.
                return await Task.FromResult(
                        new VisitorResponse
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
    }
}
