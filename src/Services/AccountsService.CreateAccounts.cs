/*
 * Updates an existing account's fee record from a gRPC request, then notifies the account's user
 * by push notification and WhatsApp. The request's AccountsId selects the row, and only fields the
 * request actually fills overwrite stored values. Unknown ids and thrown exceptions come back as
 * error responses rather than gRPC faults.
 */
using Grpc.Core;
using System.Net;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using Microsoft.Extensions.Logging;
using Google.Protobuf.WellKnownTypes;
using System.Reflection.Metadata;
using System.Security.Principal;
using System.Linq;

namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        
        public override async Task<AccountsResponse> CreateAccounts(AccountsRequest request, ServerCallContext context)
        {
            
            try
            {
                // Guid.Parse throws on a malformed id, which lands in the catch below as a 500
                // response.
                var ifExists = await _db.Accounts.FirstOrDefaultAsync(x=>x.AccountsId==Guid.Parse(request.AccountsId));
                var notification = new Utility.SendNotification();
                if (ifExists!=null)
                {
                    // Empty title, zero fee, Nill status and BillNill mean "keep stored value". A
                    // fee of 0 therefore can't be written this way. Description differs: only null
                    // keeps it, while "" overwrites it.
                    ifExists.FeeTitle = !string.IsNullOrEmpty(request.FeeTitle) ? request.FeeTitle : ifExists.FeeTitle;
                    ifExists.Fees = request.Fees!=0 ? request.Fees : ifExists.Fees;
                    ifExists.Description = request.Description != null ? request.Description : ifExists.Description;
                    ifExists.PaymentStatus = request.PaymentStatus != PaymentStatus.Nill ? request.PaymentStatus : ifExists.PaymentStatus;
                    ifExists.BillFor= request.PaymentFor != Bill.BillNill ? request.PaymentFor : ifExists.BillFor;
                    ifExists.DateModified = DateTime.Now;

                    _db.Accounts.Update(ifExists);
                    await _db.SaveChangesAsync();

                    // The user is looked up only after the save, so notifications reflect
                    // persisted values.
                    var user = await _db.Users.FirstOrDefaultAsync(i => i.UserId == ifExists.UserId);

                    // A missing user skips both notifications but still reports success.
                    if (user != null)
                    {
                        notification.HitNotification(user.DeviceToken,"Estado de la cuenta "+ifExists.Description,"Tu estado de la cuenta es "+ifExists.PaymentStatus.ToString());
                        WhatsAppSender.WhatsAppService.WhatsAppNotificaciones(user.PhoneNumber,"Estado de tu cuenta "+ifExists.Description, "Tu estado de la cuenta es "+ifExists.PaymentStatus.ToString());
                    }
                    return await Task.FromResult(new AccountsResponse { IsOk = true, Response = "Registro de cuenta creado exitosamente." });
                }
                // No matching row yields IsOk false with code 404, and nothing is inserted.
                return await Task.FromResult(new AccountsResponse { IsOk = false, Error = new ErrorModel { Message = "Error en la actualización de la cuenta.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

            }
            catch (Exception ex)
            {
                // Any failure, including save errors, returns code 500 with the outer and inner
                // messages joined.
                return await Task.FromResult(new AccountsResponse { IsOk = false, Error = new ErrorModel { Message = $"{ex.Message} {ex.InnerException?.Message}", Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }

        }


    }
}
