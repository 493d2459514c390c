/*
 * Reads and updates a single account record. Read loads one account by id and returns its fields,
 * substituting a nil admin status when none has been recorded. Update stores the admin's
 * verification status. When that status is PaymentVerified, it also sets the payment status by
 * bill type, closes and saves the account, then notifies the unit's owner and tenant by push
 * notification and WhatsApp. Both methods return failures inside the reply rather than as gRPC
 * errors.
 */
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Utility;
using WhatsAppSender;
namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        public async override Task<AccountsResponse> Read(AccountsLookupModel request, ServerCallContext context)
        {
            try
            {
                // The unit and its user are loaded along with the account, though only the
                // account's own columns are mapped into the reply.
                var value = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(i=> i.Unit).ThenInclude(u=> u.User).FirstOrDefaultAsync();
                // VerifiedAdminStatus may be unset, and the reply then carries
                // NillAdminpaymentStatusModel in its place.
                if (value != null)
                    return new AccountsResponse
                    {
                        IsOk = true,
                        Response = "Registros devueltos con exito",
                        Model = new AccountsRequest { AccountsId = value.AccountsId.ToString(), UnitId = value.UnitId.ToString(), ResidenceId = value.ResidenceId.ToString(), FeeTitle = value.FeeTitle ?? "", Fees = value.Fees, Description = value.Description, PaymentStatus = value.PaymentStatus, PaymentFor = value.BillFor, AdminpaymentStatus = value.VerifiedAdminStatus ?? AdminpaymentStatus.NillAdminpaymentStatusModel }
                    };
                else
                    return new AccountsResponse
                    {

                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Valor no encontrado",
                            Code = Convert.ToInt32(System.Net.HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
            }
            catch (Exception ex)
            {
                return new AccountsResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = $@"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
        public async override Task<AccountsResponse> Update (AccountsRequest request, ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(i => i.Unit).ThenInclude(u => u.User).FirstOrDefaultAsync();
                var push = new SendNotification();
                if (ifExists != null)
                {
                    // Only PaymentVerified triggers the status change, the closing and the
                    // notifications; any other value is just recorded in the else branch.
                    if (request.AdminpaymentStatus == AdminpaymentStatusModel.PaymentVerified)
                    {
                        // The bill type decides the new status: condominium, fine and passive
                        // quota bills become Paid, while parking valets, other, multiple and extra
                        // charges become Partial. Other bill types keep their current
                        // PaymentStatus but are still closed below.
                        if(ifExists.BillFor == Bill.Condominiun)
                        {
                            ifExists.PaymentStatus = PaymentStatus.Paid;
                        }
                        if (ifExists.BillFor == Bill.Parking_Valets || ifExists.BillFor == Bill.Other ||ifExists.BillFor == Bill.Multiple)
                        {
                            ifExists.PaymentStatus = PaymentStatus.Partial;
                        }
                        if (ifExists.BillFor == Bill.Extra_charges)
                        {
                            ifExists.PaymentStatus = PaymentStatus.Partial;
                        }
                        if (ifExists.BillFor == Bill.Fine)
                        {
                            ifExists.PaymentStatus = PaymentStatus.Paid;
                        }
                        if (ifExists.BillFor == Bill.Pasive_quota)
                        {
                            ifExists.PaymentStatus = PaymentStatus.Paid;

                        }
                           
                        ifExists.VerifiedAdminStatus = request.AdminpaymentStatus;
                        ifExists.IsClose= true;
                        // DateModified is set from local server time.
                        ifExists.DateModified = DateTime.Now;
                       
                        _db.Accounts.Update(ifExists);
                        // Changes are saved before any notification is sent. If a lookup or send
                        // below throws, the account stays updated while the caller receives a 500
                        // error from the catch.
                        await _db.SaveChangesAsync();

                        // This reads ifExists.Unit as loaded by the Include above, so an account
                        // with no unit throws here after the save has already happened.
                        var unit = await _db.Units.Where(x => x.UnitId == ifExists.Unit.UnitId).Include(u => u.User).FirstOrDefaultAsync();
                        if (unit != null)
                        {
                            var owner = await _db.Users
                            .Where(i => i.UserId == unit.User.UserId)
                            .FirstOrDefaultAsync();

                            if (owner != null)
                            {
                                // The same user is read again by id. The push message goes to the
                                // device token and the WhatsApp message to the phone number, and
                                // both carry the new PaymentStatus in their text.
                                var ownerUser = await _db.Users.Where(i => i.UserId == owner.UserId).FirstOrDefaultAsync();
                                push.HitNotification(ownerUser.DeviceToken, $@"Estado de tu cuenta ", $@"Tu estado de la cuenta es {ifExists.PaymentStatus}");
                                WhatsAppService.WhatsAppNotificaciones(ownerUser.PhoneNumber, $@"Estado de tu cuenta ", $@"Tu estado de la cuenta es {ifExists.PaymentStatus}");
                            }
                               // The unit's tenant id is compared as a nullable Guid, so a unit
                               // with no tenant matches no user and nothing is sent to a tenant.
                               var tenant = await _db.Users.Where(i => (Guid?)i.UserId == unit.Tenant).FirstOrDefaultAsync();
                            if (tenant != null)
                                {
                                var tenantUser = await _db.Users.Where(i => i.UserId == tenant.UserId).FirstOrDefaultAsync();
                                // Unlike the owner's messages, the tenant's titles also include
                                // the account description.
                                push.HitNotification(tenantUser.DeviceToken, $@"Estado de tu cuenta {ifExists.Description}", $@"Tu estado de la cuenta es {ifExists.PaymentStatus}");
                                WhatsAppService.WhatsAppNotificaciones(tenantUser.PhoneNumber, $@"Estado de tu cuenta {ifExists.Description}", $@"Tu estado de la cuenta es {ifExists.PaymentStatus}");
                            }
                        }
                    }
                    else
                    {
                        // Any status other than PaymentVerified only updates VerifiedAdminStatus.
                        // PaymentStatus, IsClose and DateModified stay unchanged and no one is
                        // notified.
                        ifExists.VerifiedAdminStatus = request.AdminpaymentStatus;
                        _db.Accounts.Update(ifExists);
                        await _db.SaveChangesAsync();
                    }
                   
                    return new AccountsResponse
                    {
                        IsOk = true,
                        Response = "Registro de cuenta creado exitosamente."
                    };
                }
                // Reached only when no account has the given id, and reported with a NotFound
                // code.
                return new AccountsResponse    
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = "Error en la actualización de la cuenta.",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NotFound),
                        IsOk = false
                    }
                };
            }
            catch (Exception ex)
            {
                return new AccountsResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = $@"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
    }
}
