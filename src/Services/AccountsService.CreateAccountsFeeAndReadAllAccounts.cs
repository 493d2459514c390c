/*
 * Serves two gRPC account calls over an Entity Framework context. One looks up a single account
 * and its user by id, after a payer-or-staff check. The other lists a residence's accounts,
 * filtered by creation day, payment status and bill type. Both map entities into protobuf
 * messages. Failures are reported inside the reply's Error field, with an HTTP-style code and IsOk
 * false, rather than as an RPC fault; only exceptions raised before a try block escape.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using System.Net;

namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        /// <summary>
        /// Reads one account rather than creating anything. The payer-or-staff check runs outside
        /// the try, so if it fails, that failure is not turned into an Error reply.
        /// </summary>
        public override async Task<AccountsRequest> CreateAccountsFee(AccountsLookupModel request, ServerCallContext context)
        {
            var accountsResponse = new AccountsRequest();
            await EnsurePayerOrStaff(context, request.AccountsId);
            try
            {
                // Only User is eagerly loaded. A malformed id makes Guid.Parse throw here, and the
                // catch below reports it with a 500 code.
                var account = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(u => u.User).FirstOrDefaultAsync(default);
                if (account != null)
                {
                    accountsResponse.AccountsId = account.AccountsId.ToString();
                    // Residence is not in the Include, so this relies on the null-conditional to
                    // give null when that navigation is absent.
                    accountsResponse.ResidenceId = account.Residence?.ResidenceId.ToString();
                    accountsResponse.FeeTitle = account.FeeTitle;
                    accountsResponse.Fees = account.Fees;
                    accountsResponse.Description = account.Description;
                    accountsResponse.PaymentStatus = account.PaymentStatus;
                    accountsResponse.PaymentFor = account.BillFor;
                    accountsResponse.User = new UserRequest
                    {
                        UserId = account.User?.UserId.ToString(),
                        FirstName = account.User?.FirstName,
                        LastName = account.User?.LastName,
                        Email = account.User?.Email,
                        NRIC = account.User?.NRIC,
                        Passport = account.User?.Passport,
                    };

                }
                else
                {
                    // A missing account is a normal reply carrying a 404 code, not a failed call.
                    accountsResponse.Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                }
                return await Task.FromResult(accountsResponse);
            }
            catch (Exception ex)
            {
                // The inner exception's message, if there is one, is appended after a space.
                return await Task.FromResult(new AccountsRequest { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
        /// <summary>
        /// Both date strings are parsed before the try, so an unparsable date throws out of the
        /// call instead of filling Error.
        /// </summary>
        public override async Task<AccountsList> ReadAllAccounts(ResidenceAccountsLookupModel request, ServerCallContext context)
        {
            var accountsResultList = new AccountsList();
            var FromDate = DateTime.Parse(request.DateCreated);
            var ToDate = DateTime.Parse(request.DateModified);
            try
            {
                List<AccountsRequest> accountsRequests = new List<AccountsRequest>();
                // Without a ResidenceId, the filter below compares against this new Residence
                // instance. FindAsync can also return null for an id that matches nothing.
                Residence residence = new Residence();
                if (request.ResidenceId != null)
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                // Bounds compare calendar days and are inclusive. A range whose two ends fall on
                // the same day matches accounts created at any time of that day.
                List<Accounts> listAccounts = await _db.Accounts.Where(x => x.DateCreated.Date >= FromDate.Date
                                                               && x.DateCreated.Date <= ToDate.Date
                                                               && x.Residence == residence
                                                               && x.PaymentStatus == request.PaymentStatus
                                                               && x.BillFor == request.PaymentFor).ToListAsync();
                // When status and bill type are both the Nill values, the filtered result is
                // discarded. Every account of the residence is then returned, and the date range
                // is ignored.
                if (request.PaymentStatus == PaymentStatusModel.Nill && request.PaymentFor == BillModel.BillNill)
                {
                    listAccounts = await _db.Accounts.Where(x => x.Residence == residence).ToListAsync();

                }
                if (listAccounts.Count != 0)
                {

                    foreach (var item in listAccounts)
                    {
                        // Each listed account costs one extra query to fetch its unit.
                        var unit = await _db.Units.FirstOrDefaultAsync(i => i.UnitId == item.Unit.UnitId, default);
                        AccountsRequest accountsResponse = new AccountsRequest
                        {
                            AccountsId = item.AccountsId.ToString(),
                            ResidenceId = item.Residence?.ResidenceId.ToString(),
                            FeeTitle = item.FeeTitle,
                            Repeat = $"{unit.UnitPrefix}-{unit.UnitFloorNumber}-{unit.UnitNumber}",
                            Fees = item.Fees,
                            Description = item.Description,
                            PaymentStatus = item.PaymentStatus,
                            PaymentFor = item.BillFor,
                            DateCreated = item.DateCreated.ToString(),
                            DateModified = item.DateModified.ToString()
                        };
                        accountsRequests.Add(accountsResponse);
                    }
                    accountsResultList.Items.AddRange(accountsRequests);

                    return await Task.FromResult(accountsResultList);
                }
                // An empty match is reported with a 204 code and IsOk false, alongside an empty
                // Items list.
                accountsResultList.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                return await Task.FromResult(accountsResultList);
            }
            catch (Exception ex)
            {
                // The exception is recorded on the same list object, so any items added before the
                // failure are discarded only if AddRange had not run yet.
                accountsResultList.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(accountsResultList);
            }
        }
    }
}
