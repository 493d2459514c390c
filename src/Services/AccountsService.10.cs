using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility.Models.Enum;
using System.Net;
using SOLRITRA.GrpcService.Utility;
using WhatsAppSender;

namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        public override async Task<AccountsResponse> StatusUpdateAccounts(AccountsRequest request, ServerCallContext context)
        {
            try
            {
                Accounts? accounts = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(i => i.Unit).ThenInclude(u => u.User).FirstOrDefaultAsync();
                SendNotification sendNotification = new SendNotification();
                if (accounts != null)
                {
                    if (accounts.BillFor == Bill.Maintenance)
                    {
                        accounts.PaymentStatus = PaymentStatus.Pending;
                    }
                    if (accounts.BillFor == Bill.Cllean || accounts.BillFor == Bill.Art || accounts.BillFor == Bill.Lights)
                    {
                        accounts.PaymentStatus = PaymentStatus.Paid;
                    }
                    if (accounts.BillFor == Bill.Extra)
                    {
                        accounts.PaymentStatus = PaymentStatus.Paid;
                    }
                    if (accounts.BillFor == Bill.Other)
                    {
                        accounts.PaymentStatus = PaymentStatus.Pending;
                    }
                    if (accounts.BillFor == Bill.Reservation)
                    {
                        accounts.PaymentStatus = PaymentStatus.Pending;
                    }
                    if (accounts.PaymentBy == PaymentBy.NoSelected)
                    {
                        accounts.PaymentBy = request.PaymentBy;

                    }
                    accounts.IsClose = true;
                    accounts.DateModified = DateTime.Now;
                    _db.Accounts.Update(accounts);
                    await _db.SaveChangesAsync();
                    var PDF = GeneratePaymentPDF(accounts);
                    LogToFile($"Generacion PDF StatusUpdateAccounts: {PDF} {request.PaymentBy} {accounts.PaymentBy}");
                    Unit? findUnit = await _db.Units.Where(x => x.UnitId == Guid.Parse(request.UnitId)).Include(u => u.User).FirstOrDefaultAsync();
                    if (findUnit != null)
                    {
                        OwnerTenantIfo ownerTenantIfo = new OwnerTenantIfo();
                        User? findAuth = await _db.Users.Where(i => i.UserId == findUnit.User.UserId).FirstOrDefaultAsync();
                        if (findAuth != null)
                        {
                            User? findOwner = await _db.Users.Where(i => i.UserId == findAuth.UserId).FirstOrDefaultAsync();
                            sendNotification.HitNotification(findOwner!.DeviceToken!, "Estado de la cuenta " + accounts.Description, "El estado de tu cuenta es " + accounts.PaymentStatus.ToString());
                            WhatsAppService.WhatsAppNotificaciones(findOwner.PhoneNumber!, "Estado de tu cuenta " + accounts.Description, "Tu estado de la cuenta es " + accounts.PaymentStatus.ToString());
                            WhatsAppService.WhatsAppNotificacionesAccounts(findOwner.PhoneNumber!, "Comprobante", PDF);
                        }
                        User? findTenant = await _db.Users.Where(i => i.UserId == findUnit.Tenant).FirstOrDefaultAsync();
                        if (findTenant != null)
                        {
                            User? tenant = await _db.Users.Where(i => i.UserId == findTenant.UserId).FirstOrDefaultAsync();
                            sendNotification.HitNotification(tenant!.DeviceToken!, "Estado de la cuenta " + accounts.Description, "El estado de tu cuenta es " + accounts.PaymentStatus.ToString());
                            WhatsAppService.WhatsAppNotificaciones(tenant.PhoneNumber!, "Estado de tu cuenta " + accounts.Description, "Tu estado de la cuenta es " + accounts.PaymentStatus.ToString());
                            WhatsAppService.WhatsAppNotificacionesAccounts(tenant.PhoneNumber!, "Comprobante", PDF);
                        }
                    }
                    return await Task.FromResult(new AccountsResponse
                    {
                        IsOk = true,
                        Response = "Registro de cuenta creado exitosamente."
                    });
                }
                else
                {
                    return await Task.FromResult(new AccountsResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Error en la actualización de la cuenta.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        },
                    });
                }

            }
            catch (Exception ex)
            {
                return await Task.FromResult(new AccountsResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    },
                });
            }
        }
    }
}
