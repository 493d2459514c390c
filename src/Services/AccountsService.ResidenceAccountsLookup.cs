/*
 * Lists a user's pending bills in one residence. After checking the caller against the requested
 * user, it loads accounts that are Pending, belong to that user and residence, and are
 * maintenance, ADM, fine or water bills. Each one is then mapped to an AccountsRequest with a
 * short user summary. An empty result is signalled by a NoContent error and an exception by a 500
 * error, both inside the reply.
 */
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Extensions;
using System.Linq.Expressions;
using System.Net;

#pragma warning disable CS1591

namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService
    {
        public override async Task<AccountsList> ResidenceAccountsLookup(ResidenceAccountsLookupModel request, ServerCallContext context)
        {
            AccountsList result = new();
            // Runs before the try block, so anything this check throws reaches the caller directly
            // instead of becoming an error in the reply.
            context.EnsureSelfOrStaff(request.User);

            try
            {
                // Starts as a new, unsaved Residence when no id is sent. FindAsync returns null
                // when the id has no row, hence the nullable type.
                SOLRITRA.Utility.Models.Residence? residence = new SOLRITRA.Utility.Models.Residence();

                if (request.ResidenceId != null)
                    residence = await _db.Residences
                        .FindAsync(Guid.Parse(request.ResidenceId));

                // All four conditions must hold, so a Paid water bill or a Pending bill of another
                // type is excluded. A malformed User or ResidenceId throws and is reported by the
                // catch.
                List<SOLRITRA.Utility.Models.Accounts> items = await _db.Accounts.Where(x => x.Residence == residence 
                        && x.PaymentStatus == PaymentStatus.Pending 
                        && x.User.UserId == Guid.Parse(request.User)
                        && (x.BillFor == Bill.Mantenimiento ||
                            x.BillFor == Bill.ADM ||
                            x.BillFor == Bill.Fine ||
                            x.BillFor == Bill.Water)).ToListAsync();

                if (items.Count > 0)
                {
                    List<AccountsRequest> accountRequests = new List<AccountsRequest>();

                    foreach (var item in items)
                    {
                        AccountsRequest accRequest = new AccountsRequest()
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
                                Passport = item.User?.Passport,
                            },
                            FeeTitle = item.FeeTitle,
                            Fees = item.Fees,
                            Description = item.Description,
                            PaymentStatus = item.PaymentStatus,
                            PaymentFor = item.BillFor,
                            DateCreated = item.DateCreated.ToString(),
                            DateModified = item.DateModified.ToString(),                            
                        };

                        accountRequests.Add(accRequest);
                    }

                    result.Items.AddRange(accountRequests);

                    return await Task.FromResult(result);
                }               

                // Reached only when the query found nothing, so the reply has no items and carries
                // a 204 code.
                result.Error = new ErrorModel()
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false,
                };

                return await Task.FromResult(result);
            }
            catch (Exception e)
            {
                result.Error = new ErrorModel()
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                };

                return await Task.FromResult(result);
            }
        }
    }
}
