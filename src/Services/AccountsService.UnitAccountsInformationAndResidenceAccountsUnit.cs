/*
 * Serves two account views. GetUnitAccountsInformation finds a unit and takes its tenant as
 * occupant, falling back to the owner, then builds a unit summary for that person. It returns the
 * unit's paid accounts both in full and as one entry per distinct fee title.
 * GetResidenceAccountsUnit lists a residence's accounts still awaiting admin verification,
 * labelling each with its unit's prefix, floor and number. Both methods report an empty result as
 * NoContent and an exception as a 500 error inside the reply.
 */
using System.Net;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Extensions;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        public async override Task<UnitAccountsResponse> GetUnitAccountsInformation(UnitAccountsRequest request, ServerCallContext context)
        {
            UnitAccountsResponse unitsAccounts = new();
            try
            {
                // With a null request the method returns an empty reply with no error set.
                if (request is not null)
                {
                    User? occupant;

                    // A malformed id throws in Guid.Parse, and an unknown id leaves unit null so
                    // the next line throws; both cases end in the catch as a 500 error.
                    Unit? unit = await _db.Units.FirstOrDefaultAsync(x => x.UnitId == Guid.Parse(request.UnitId));

                    // When a tenant is set, the tenant is the occupant whose details go into the
                    // unit summary; otherwise the owner is used.
                    if (unit!.Tenant == null)
                    {
                        occupant = await _db.Users.FirstOrDefaultAsync(x => x.UserId == unit.UserId);
                    }
                    else
                    {
                        occupant = await _db.Users.FirstOrDefaultAsync(x => x.UserId == unit.Tenant);
                    }

                    // SendDate holds only the day of the month in UTC, for example "7" on the
                    // seventh, not a full date.
                    unitsAccounts.SendDate = DateTime.UtcNow.Day.ToString();

                    // This assumes an occupant row was found, and a missing user throws here and
                    // is reported by the catch.
                    UnitRequest unitRequest = await unit!.ConvertToUnitRequest(occupant!.ConvertToUserRequest());

                    unitsAccounts.Tittle = unitRequest.UnitNumber;

                    // Only Paid accounts of this unit are returned.
                    List<Accounts> accounts = await _db.Accounts.Where(x => (x.UnitId == Guid.Parse(request.UnitId) && x.PaymentStatus == PaymentStatus.Paid)).ToListAsync();

                    // With no paid accounts, the reply still carries the SendDate and title set
                    // above, plus a NoContent error.
                    if (accounts.Count == 0)
                    {
                        unitsAccounts.Error = new()
                        {
                            Message = "Registro no encontrado",
                            Code = Convert.ToInt32(HttpStatusCode.NoContent),
                            IsOk = false
                        };

                        return await Task.FromResult(unitsAccounts);
                    }

                    // PaymentAgreements receives every paid account, including repeated titles.
                    foreach (Accounts item in accounts)
                    {
                        var paymentAgreement = new AccountsRequest
                        {
                            DateCreated = item.DateCreated.ToString(),
                            Description = item.Description,
                            Fees = item.Fees,
                            FeeTitle = item.FeeTitle,
                            IsClose = item.IsClose,
                            PaymentFor = item.BillFor,
                            PaymentStatus = item.PaymentStatus
                        };

                        unitsAccounts.PaymentAgreements.Add(paymentAgreement);
                    }

                    // MonthlyFees keeps one account per FeeTitle, the first in query order. For
                    // example, three paid bills titled A, A and B give three agreements but only
                    // two monthly fees.
                    foreach (Accounts item in accounts.DistinctBy(x => x.FeeTitle))
                    {
                        // Each account's unit is fetched again to build a label that Repeat then
                        // holds as prefix-floor-number, so prefix T, floor 3 and number 12 give
                        // T-3-12.
                        Unit billUnit = await _db.Units.FirstOrDefaultAsync(i => i.UnitId == item.Unit!.UnitId);

                        var payment = new AccountsRequest
                        {
                            AccountsId = item.AccountsId.ToString(),
                            ResidenceId = item.Residence?.ResidenceId.ToString(),
                            FeeTitle = item.FeeTitle,
                            Fees = item.Fees,
                            Description = item.Description,
                            DateCreated = item.DateCreated.ToString(),
                            SendDate = item.SendDate ?? "",
                            Repeat = billUnit!.UnitPrefix + '-' + billUnit.UnitFloorNumber + '-' + billUnit.UnitNumber,
                            IsClose = item.IsClose,
                            PaymentStatus = item.PaymentStatus,
                            PaymentFor = item.BillFor
                        };

                        unitsAccounts.MonthlyFees.Add(payment);
                    }
                }

                return await Task.FromResult(unitsAccounts);
            }
            catch (Exception ex)
            {
                unitsAccounts.Error = new()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(unitsAccounts);
            }
        }

        public async override Task<AccountsList> GetResidenceAccountsUnit(ResidenceAccountsLookupModel request, ServerCallContext context)
        {
            AccountsList response = new();
            try
            {
                // Without a ResidenceId, the filter below compares against this new, unsaved
                // Residence.
                Residence residence = new();
                if (request.ResidenceId is not null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

                }

                List<AccountsRequest> items = new();

                // Selects accounts whose admin verification is still Pending, whatever their
                // payment status. Unit is included so its id is available for the lookup in the
                // loop.
                var listAccounts = await _db.Accounts.Where(x => (x.Residence == residence && x.VerifiedAdminStatus == AdminpaymentStatus.Pending)).Include(i => i.Unit).ToListAsync();

                if (listAccounts.Count != 0)
                {
                    foreach (Accounts? item in listAccounts)
                    {
                        // This runs one extra query per account, and a missing unit makes the
                        // label line throw, which the catch turns into a 500 error.
                        Unit unit = await _db.Units.FirstOrDefaultAsync(i => i.UnitId == item.Unit!.UnitId);

                        var accountRequest = new AccountsRequest
                        {
                            AccountsId = item.AccountsId.ToString(),
                            ResidenceId = item.Residence?.ResidenceId.ToString(),
                            FeeTitle = item.FeeTitle,
                            Fees = item.Fees,
                            Description = item.Description,
                            DateCreated = item.DateCreated.ToString(),
                            SendDate = item.SendDate ?? "",
                            Repeat = unit!.UnitPrefix + '-' + unit.UnitFloorNumber + '-' + unit.UnitNumber,
                            IsClose = item.IsClose,
                            PaymentStatus = item.PaymentStatus,
                            PaymentFor = item.BillFor
                        };

                        items.Add(accountRequest);
                    }

                    response.Items.AddRange(items);

                    return await Task.FromResult(response);
                }
                else
                {
                    response.Error = new()
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                response.Error = new()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(response);
            }
        }
    }
}
