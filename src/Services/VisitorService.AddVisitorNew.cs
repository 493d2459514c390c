/*
 * Registers a visitor who is arriving now. It requires the requested unit to have an owner, builds
 * a Visitor already checked in, alerts the user by push notification and WhatsApp, saves the
 * visitor, and then links the chosen parking spot to it. Unlike the pre-registration path, the
 * check-in time is set to now, and the caller's IsPreVisit value and ID proof bytes are stored.
 */
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility.Models;
using System.Linq;
using System.Net;
namespace SOLRITRA.GrpcService.Services;

public partial class VisitorService : RpcVisitor.RpcVisitorBase
{
    public override async Task<VisitorResponse> AddVisitorNew(VisitorRequest request, ServerCallContext context)
    {
        try
        {
            // Units with no owner are excluded, so they take the "no property" reply below even
            // when the id exists.
            Unit ? unit = await _db.Units.Where(i => i.UnitId == Guid.Parse(request.UnitId) && i.User != null).SingleOrDefaultAsync();
            if (unit != null) { 
                User user = null;
                Residence residence = null;
                Unit visitedUnit = null;
                Building building = null;
                if (request.UserId != null && request.UserId != "" && request.ResidenceId != null && request.ResidenceId != "")
                {
                    user = await _db.Users.FindAsync(Guid.Parse(request.UserId));

                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

                    // Loads the same unit again by id; its Building supplies the building lookup
                    // on the next line.
                    visitedUnit = await _db.Units.FindAsync(Guid.Parse(request.UnitId));

                    building = await _db.Buildings.Where(i => i.BuildingId == visitedUnit.Building.BuildingId).SingleOrDefaultAsync();
                }

                Visitor visitor = new()
                {
                    VisitorId = Guid.NewGuid(),
                    Residence = residence,
                    Building = building,
                    Unit = visitedUnit,
                    Name = request.Name,
                    ICNumber = request.ICNumber,
                    PerpouseOfVisit = request.PerpouseOfVisit,
                    VisitBy = request.VisitBy,
                    VehicleNumber = request.VehicleNumber,
                    IsPreVisit = request.IsPreVisit,
                    ParkingId = request.ParkingId != "" ? Guid.Parse(request.ParkingId) : Guid.Empty,
                    CheckIn = DateTime.Now,
                    User = user,
                    IsCheckIn = true,
                    IsCheckOut = false,
                    File = request.ICProof.ToByteArray()
                };
                SendNotification sendNotification = new();
                // Both alerts go out before the visitor is saved, so a later save failure still
                // leaves the user notified; they are skipped when no user was loaded.
                if (user != null) sendNotification.HitNotification(user.DeviceToken, "Visitante : " + request.Name, request.PerpouseOfVisit.ToString());
                if (user != null) WhatsAppSender.WhatsAppService.WhatsAppNotificaciones(user.PhoneNumber,"Visitante : " + request.Name, request.PerpouseOfVisit.ToString());
                _db.Visitors.Add(visitor);
                await _db.SaveChangesAsync();

                // The parking row is updated in a second save after the visitor is stored; a
                // failure there returns an error while the visitor stays saved.
                if (request.ParkingId != "")
                {
                    Parking? parking = await _db.Parkings.Where(i => i.ParkingId == Guid.Parse(request.ParkingId)).FirstOrDefaultAsync();
                    if (parking != null)
                    {
                        parking.VisitorId = visitor.VisitorId;
                        await _db.SaveChangesAsync();
                    }
                }
                
            }
            else
            {
                // No matching owned unit answers IsOk true with a refusal text rather than an
                // error.
                return await Task.FromResult(new VisitorResponse
                {
                    IsOk = true,
                    Response = "Lo siento, no tienes una propiedad en la residencia."
                });
            }

            return await Task.FromResult(new VisitorResponse
            {
                IsOk = true,
                Response = "Visitante " + request.Name  + " se agregó con éxito."
            });
        }
        catch (Exception e)
        {
            return await Task.FromResult(new VisitorResponse
            {
                IsOk = false,
                Error = new ErrorModel()
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                }
            });
        }
    }
}
