/*
 * Serves two account reads for a resident. Get checks the caller against the requested user. It
 * then loads that user's accounts in one residence that are either Active maintenance bills or
 * Overdue water bills, and maps each into an AccountsRequest with a user summary. GetPaymentProof
 * checks that the caller may see the account, then returns the stored payment-proof bytes for one
 * account and bill type. Both methods report not-found cases and exceptions through fields in the
 * reply rather than a gRPC status, so callers must check the error or IsOk fields.
 */
using System.Net;
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Google.Protobuf;
using Newtonsoft.Json;
using SOLRITRA.GrpcService.Extensions;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Service on gRPC Server
    /// </summary>
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        #region Bills
        [Authorize]
        public override async Task<AccountsList> Get(ResidenceAccountsLookupModel request, ServerCallContext context)
        {
            // Created outside the try so the catch block can attach its error to the same reply
            // object.
            AccountsList result = new AccountsList();
            // Runs before the try block, so whatever this check throws reaches the caller
            // unchanged instead of being wrapped in an ErrorModel.
            context.EnsureSelfOrStaff(request.User);
            try
            {
                List<AccountsRequest> items = new List<AccountsRequest>();
                // Used when no ResidenceId is sent, in which case the filter below compares
                // against this new, unsaved Residence rather than a stored one. FindAsync yields
                // null when the id has no row.
                Residence residence = new Residence();

                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }
                // The user and residence conditions always apply, but the status rule depends on
                // the bill type: maintenance must be Active and water must be Overdue, so an
                // Active water bill is left out. A malformed User id makes Guid.Parse throw, which
                // ends in the catch below.
                var accounts = await _db.Accounts.Where(x => (x.Residence == residence
                                                               && x.User.UserId == Guid.Parse(request.User))
                                                               && ((x.BillFor == Bill.Maintenance && x.PaymentStatus == PaymentStatus.Active)
                                                               || (x.BillFor == Bill.Water && x.PaymentStatus == PaymentStatus.Overdue)))
                                                               .ToListAsync();

                // Finding no matching rows is reported as NoContent (204) in the error field with
                // an empty item list, not as a gRPC failure.
                if (accounts.Count > 0)
                {
                    foreach (var item in accounts)
                    {
                        // Dates are sent as their ToString text, so their format follows the
                        // server's current culture.
                        AccountsRequest accountRequest = new AccountsRequest
                        {
                            AccountsId = item.AccountsId.ToString(),
                            ResidenceId = item.Residence?.ResidenceId.ToString(),
                            User = new UserRequest
                            {
                                UserId = item.User?.UserId.ToString(),
                                FirstName = item.User?.FirstName,
                                LastName = item.User?.LastName,
                                Email = item.User?.Email,
                                NRIC = item.User?.NRIC,
                                Passport = item.User?.Passport
                            },
                            FeeTitle = item.FeeTitle,
                            Fees = item.Fees,
                            Description = item.Description,
                            PaymentStatus = item.PaymentStatus,
                            PaymentFor = item.BillFor,
                            DateCreated = item.DateCreated.ToString(),
                            DateModified = item.DateModified.ToString()
                        };
                        items.Add(accountRequest);
                    }
                    result.Items.AddRange(items);
                    return await Task.FromResult(result);
                }
                else
                {
                    result.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NoContent),
                        IsOk = false
                    };
                    return await Task.FromResult(result);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse failure, becomes a 500 code whose message joins
                // the outer and inner exception texts.
                result.Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(result);
            }
        }

        [Authorize]
        public override async Task<PaymentImageResponse> GetPaymentProof(PaymentImageRequest request, ServerCallContext context)
        {
            // Awaited before the try, so a refusal from this check propagates to the caller
            // instead of becoming a PaymentImageResponse error.
            await EnsurePayerOrStaff(context, request.AccountsId);
            try
            {
                // The account must match both the id and the bill type, so the right id with a
                // different PaymentFor counts as not found.
                var account = await _db.Accounts
                                       .Where(a => a.AccountsId == Guid.Parse(request.AccountsId)
                                                   && a.BillFor == request.PaymentFor)
                                       .FirstOrDefaultAsync();

                if (account == null)
                {
                    return new PaymentImageResponse
                    {
                        IsOk = false,
                        Message = "Registro no encontrado",
                        Error = new ErrorModel
                        {
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            Message = "No se encontró una cuenta con el ID y tipo de pago proporcionados."
                        }
                    };
                }

                // Null and zero-length proofs are both treated as missing and give NotFound rather
                // than an empty image.
                if (account.PaymentProof == null || account.PaymentProof.Length == 0)
                {
                    return new PaymentImageResponse
                    {
                        IsOk = false,
                        Message = "No se encontró una imagen asociada a este registro.",
                        Error = new ErrorModel
                        {
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            Message = "El registro no contiene una imagen de prueba de pago."
                        }
                    };
                }

                // ByteString.CopyFrom copies the stored bytes into an immutable protobuf buffer
                // for the reply.
                return new PaymentImageResponse
                {
                    IsOk = true,
                    PaymentProof = ByteString.CopyFrom(account.PaymentProof),
                    Message = "Imagen obtenida correctamente."
                };
            }
            catch (Exception ex)
            {
                return new PaymentImageResponse
                {
                    IsOk = false,
                    Message = "Error interno al procesar la solicitud.",
                    Error = new ErrorModel
                    {
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        Message = ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : string.Empty),
                        IsOk = false
                    }
                };

            }
        }

        #endregion
    }
}
