/*
 * Handles the AddCharge RPC: it loads the residence and unit named in the request, takes the user
 * from that unit, stores a new Accounts charge whose status and proof depend on the bill type, and
 * then notifies that user by push and WhatsApp. Any exception is turned into a response with IsOk
 * false and code 500.
 */
using Grpc.Core;
using SOLRITRA.GrpcService;
using SOLRITRA.GrpcService.Services;
using SOLRITRA.Utility.Models;
using SOLRITRA.GrpcService.Utility;
using Google.Protobuf;
using Newtonsoft.Json;
using System.Numerics;
using Google.Protobuf.WellKnownTypes;

namespace SOLRITRA.GrpcService.Services {
    public partial class AccountsService : RpcAccounts.RpcAccountsBase {
        /// <summary>
        /// Returns a success response even when UnitId is null; in that case no charge is saved and
        /// no notification is sent.
        /// </summary>
        public async override Task<AccountsResponse> AddCharge(AccountsRequest request, ServerCallContext context) {
            try {

                    // These default objects stand in when no id is given, so with a null
                    // ResidenceId the charge is linked to this new Residence.
                    var user = new User();
                    var residence = new Residence();
                    var unit = new Unit();

                SendNotification sendNotification = new SendNotification();
                if (request.ResidenceId != null) {
                    // Guid.Parse throws on a malformed id, and the catch below turns that into an
                    // error response.
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

                }

                if (request.UnitId != null) {
                    unit = await _db.Units.FindAsync(Guid.Parse(request.UnitId));

                        // The charged and notified user is the one linked to the unit through its
                        // User navigation.
                        user = await _db.Users.FindAsync(unit.User.UserId);

                        // PaymentStatus starts as PorPagar; the bill-type checks below can replace
                        // it, and deposit fees end up as Rechazado.
                        var account = new Accounts {
                            AccountsId = Guid.NewGuid(),
                            CreatedByUserId = Guid.Parse(request.CreatedByUserId),
                            Unit = unit,
                            Residence = residence,
                            FeeTitle = request.FeeTitle,
                            Fees = request.Fees,
                            Repeat = request.Repeat,
                            SendDate = request.SendDate,
                            Description = request.Description,
                            PaymentStatus = PaymentStatus.PorPagar,
                            BillFor = request.PaymentFor,
                            User = user,
                            PaymentBy = request.PaymentBy,
                            VerifiedAdminStatus = request.AdminpaymentStatus,
                            DateCreated = DateTime.Now
                        };

                        //# Tarifa Deposito
                        if (request.PaymentFor == BillModel.TarifaDepositoInstalaciones) {
                            account.PaymentStatus = PaymentStatus.Rechazado;
                        }
                        //# Tarifa Usos
                        if (request.PaymentFor == BillModel.TarifaUsoInstalaciones) {
                            account.PaymentStatus = PaymentStatus.PorPagar;
                        }

                        // Proof bytes are copied only for Renovacion, Salida, Ingreso and deposit
                        // bills; for other types any proof sent is dropped.
                        if (request.PaymentFor == BillModel.Renovacion || request.PaymentFor == BillModel.Salida || request.PaymentFor == BillModel.Ingreso || request.PaymentFor == BillModel.TarifaDepositoInstalaciones) {
                            if (request.PaymentProof != null) {
                                account.PaymentProof = request.PaymentProof.ToArray();
                            }
                        }

                        _db.Accounts.Add(account);

                        Console.WriteLine("Insert de cuenta " + account.AccountsId.ToString() + " " + account.BillFor.ToString());

                        // Saving comes before the notifications, so if a notification throws, the
                        // charge stays stored but the caller still gets an error response.
                        await _db.SaveChangesAsync();

                        // For a fee title "Agua" and fee 300, the message title reads "Agua :
                        // $300".
                        sendNotification.HitNotification(user.DeviceToken, $"{request.FeeTitle} : ${request.Fees.ToString()}", request.Description);
                        WhatsAppSender.WhatsAppService.WhatsAppNotificaciones(user.PhoneNumber, $"{request.FeeTitle} : ${request.Fees.ToString()}", request.Description);

                    }
                return await Task.FromResult(new AccountsResponse {
                    IsOk = true,
                    Response = "Registro de cuenta creado exitosamente."
                });


            } catch (Exception ex) {
                // The message joins the exception text with the inner exception text when there is
                // one.
                return await Task.FromResult(new AccountsResponse {
                    IsOk = false,
                    Error = new ErrorModel {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }

        }
    }
}
