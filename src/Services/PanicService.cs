/*
 * Handles panic alerts over gRPC. A resident raises an alert, which is stored and then sent to
 * every security guard of the residence by push notification and WhatsApp. Staff and guards list a
 * residence's alerts newest first, and administrators delete one by id. All three methods share
 * the injected AppDbContext and catch every exception, returning it in the response's Error
 * instead of failing the call.
 */
using Grpc.Core;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Extensions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility.Models;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Authorization;
using AccountRole = SOLRITRA.GrpcService.AccountRoleModel;

namespace SOLRITRA.GrpcService.Services
{
    public class PanicService : RpcPanic.RpcPanicBase
    {
        /// <summary>
        /// The request's database context; each method commits its own changes with
        /// SaveChangesAsync.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public PanicService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public async override Task<PanicResponse> InsertPanic(PanicRequest request, ServerCallContext context)
        {
            // This runs outside the try block, so anything it throws is not turned into a
            // PanicResponse and reaches the caller as a failed call.
            context.EnsureSelfOrStaff(request.User);
            try
            {
                // The unit must belong both to this user and to the requested residence, and the
                // first match wins if there are several. A malformed Guid throws FormatException,
                // which the catch below reports with code 500.
                Unit userunit = await _db.Units.Where(i => i.User.UserId == Guid.Parse(request.User) && i.ResidenceId == Guid.Parse(request.ResidenceId)).FirstOrDefaultAsync();
                if (userunit != null)
                {
                    // The first name is used in the alert text; if no user row exists, the
                    // FirstName access below throws and ends in the catch block.
                    User user = await _db.Users
                            .Where(i => i.UserId == Guid.Parse(request.User))
                            .SingleOrDefaultAsync();

                    // UnitId is built as prefix-floor-number, so prefix "A", floor 3 and number 12
                    // give "A-3-12". DateCreated uses the server's local clock.
                    SOLRITRA.Utility.Models.Panics.Panic panic = new SOLRITRA.Utility.Models.Panics.Panic()
                    {
                        PanicId = Guid.NewGuid(),
                        ResidenceId = Guid.Parse(request.ResidenceId),
                        UnitId = userunit.UnitPrefix + "-" + userunit.UnitFloorNumber + "-" + userunit.UnitNumber,
                        Message = user.FirstName + " Envió Alerta de Pánico",
                        User = Guid.Parse(request.User),
                        DateCreated = DateTime.Now
                    };

                    _db.Panics.Add(panic);
                    // The alert is saved before any notification goes out. If a notification then
                    // throws, the row stays stored but the caller receives the error response.
                    await _db.SaveChangesAsync();

                    SendNotification notification = new SendNotification();

                    // Only users of this residence whose Role contains the SecurityGuard value are
                    // notified.
                    var guards = await _db.Users
                            .Include(i => i.Residence)
                            .Where(i => i.Residence.ResidenceId == Guid.Parse(request.ResidenceId) && i.Role.Contains(AccountRole.SecurityGuard))
                            .ToListAsync();

                    if (guards.Count > 0)
                    {
                        // Guards are notified one after another, so an exception for one guard
                        // stops delivery to the rest.
                        foreach (var guard in guards)
                        {
                            // Push goes only to guards with a device token, while the WhatsApp
                            // message below is sent to every guard's phone number.
                            if (guard.DeviceToken != null)
                            {
                                notification.HitNotification(guard.DeviceToken, user.FirstName + " Envió Alerta de Pánico", userunit.UnitPrefix + "-" + userunit.UnitFloorNumber + "-" + userunit.UnitNumber);
                            }
                            WhatsAppSender.WhatsAppService.WhatsAppNotificaciones(guard.PhoneNumber, user.FirstName + " Envió Alerta de Pánico", userunit.UnitPrefix + "-" + userunit.UnitFloorNumber + "-" + userunit.UnitNumber);
                        }
                    }

                    return await Task.FromResult(new PanicResponse
                    {
                        IsOk = true,
                        Response = "Tu Alerta de Pánico se envió al guardia."
                    });

                }
                else
                {
                    // Nothing is stored when the user has no unit in the residence, yet IsOk is
                    // still true and only the message tells the two outcomes apart.
                    return await Task.FromResult(new PanicResponse
                    {
                        IsOk = true,
                        Response = "Lo siento, no tienes una propiedad en la residencia"
                    });
                }
                
            }
            catch (Exception ex)
            {
                // The message joins the exception text with its inner exception's text, if any,
                // and the code is 500.
                return await Task.FromResult(new PanicResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false,
                    }
                });
            }
        }

        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
        public async override Task<PanicsList> GetAllPanics(PanicLookupModel request, ServerCallContext context)
        {
            PanicsList obj = new PanicsList();

            try
            {
                var panicRequests = new List<PanicRequest>();
                // If ResidenceId is null, the filter below compares against this empty Residence's
                // default ResidenceId.
                Residence residence = new Residence();

                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }

                // Newest alerts come first.
                var panics = await _db.Panics
                                        .Where(x => x.ResidenceId == residence.ResidenceId)
                                        .OrderByDescending(x => x.DateCreated)
                                        .ToListAsync();

                if (panics.Count > 0)
                {
                    foreach (var panic in panics)
                    {
                        // This runs one user lookup per alert. When the user is gone, User becomes
                        // a single space and MobileNumber an empty string.
                        var userinfo = await _db.Users.
                                        Where(i => i.UserId == panic.User).
                                        FirstOrDefaultAsync();

                        var panicRequest = new PanicRequest
                        {
                            PanicId = panic.PanicId.ToString(),
                            ResidenceId = panic.ResidenceId.ToString(),
                            UnitId = panic.UnitId,
                            Message = panic.Message,
                            User = userinfo?.FirstName + " " + userinfo?.LastName,
                            MobileNumber = userinfo?.PhoneNumber ?? "",
                            DateCreated = panic.DateCreated.ToString(),

                        };

                        panicRequests.Add(panicRequest);
                    }
                    obj.Items.AddRange(panicRequests);

                    return await Task.FromResult(obj);
                }

                // An empty result still returns a list, with no items and an Error carrying code
                // 204.
                obj.Error = new ErrorModel
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false
                };

                return await Task.FromResult(obj);
            }
            catch (Exception ex)
            {
                obj.Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(obj);
            }
        }

        //deletePanic
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<PanicResponse> DeletePanic(PanicLookupModel request, ServerCallContext context)
        {
            try
            {
                // A malformed PanicId throws FormatException and is reported through the catch as
                // code 500, not as 404.
                var ifExists = await _db.Panics
                               .Where(x => x.PanicId == Guid.Parse(request.PanicId))
                               .FirstOrDefaultAsync();

                if (ifExists == null)
                    return await Task.FromResult(new PanicResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false,
                        }
                    });

                // The row is only marked for deletion here and is removed when SaveChangesAsync
                // runs.
                _db.Panics.Remove(ifExists);


                await _db.SaveChangesAsync();

                return await Task.FromResult(new PanicResponse
                {
                    IsOk = true,
                    Response = "Registro eliminado con éxito."
                });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new PanicResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false,
                    }
                });
            }
        }
    }
}
