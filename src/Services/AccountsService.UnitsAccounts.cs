/*
 * Builds an account summary for one unit. It treats the incoming UnitId as a user id, finds that
 * user, then the first unit that user owns. It returns the unit's details, owner and tenant
 * contact data, pending and deposit totals, and per-category bill lists. Owner, tenant and bills
 * are each read with their own query, while the totals and lists are computed in memory from one
 * list of the unit's accounts. A missing user or unit yields a not-found error in the body, and
 * any exception becomes an internal-server-error body rather than a failed gRPC call.
 */
using System.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
    public partial class AccountsService : RpcAccounts.RpcAccountsBase
    {
        public override async Task<UnitAccountsResponse> UnitsAccounts(UnitAccountsRequest request, ServerCallContext context)
        {
            try
            {
                // request.UnitId is parsed as a Guid and compared with Users.UserId, so callers
                // send a user id here; a malformed value makes Guid.Parse throw and the catch
                // below returns the error.
                var userifExists= await _db.Users.Where(x => x.UserId == Guid.Parse(request.UnitId)).FirstOrDefaultAsync();    
                var response = new UnitAccountsResponse();

                if(userifExists is not null)
                {
                    // Only units whose owner (the User navigation) is this user match, so a user
                    // who is only the Tenant of a unit gets the not-found error; with several
                    // owned units and no OrderBy, the database decides which one
                    // FirstOrDefaultAsync returns.
                    var ifExists = await _db.Units.Where
                        (x => x.User.UserId == userifExists.UserId)
                        .Include(u => u.User)
                        .FirstOrDefaultAsync(); 

                        if(ifExists is not null)    
                        {
                            // Collects owner and tenant data; either side stays unset when its
                            // user row is not found.
                            var ownerTenant = new OwnerTenantIfo();

                            
                            // Looks the owner up by the unit's User id, which equals the id
                            // matched at the start, so this reads the same user as userifExists.
                            var owner =  await _db.Users.Where(i => i.UserId == ifExists.User.UserId).FirstOrDefaultAsync();
                            if(owner is not null)
                            {
                                ownerTenant.Owner = new UserRequest(){
                                    FirstName = owner.FirstName,
                                    LastName = owner.LastName,
                                    PhoneNumber = owner.PhoneNumber,
                                    NRIC = owner.NRIC
                                };
                            }

                            // Unit.Tenant holds a user id rather than a navigation; when it
                            // matches no user the Tenant field is simply left out of the response.
                            var tenant =  await _db.Users.Where(i => i.UserId == ifExists.Tenant).FirstOrDefaultAsync();
                            if(tenant is not null)
                            {
                                ownerTenant.Tenant = new UserRequest(){
                                    FirstName = tenant.FirstName,
                                    LastName = tenant.LastName,
                                    PhoneNumber = tenant.PhoneNumber,
                                    NRIC = tenant.NRIC
                                };
                            }            
                            
                            // Dates are sent as DateTime.ToString text, so their format follows
                            // the server's current culture.
                            response.UnitIfo = new UnitRequest(){
                                UnitId = ifExists.UnitId.ToString(),
                                UnitPrefix = ifExists.UnitPrefix,
                                UnitFloorNumber = ifExists.UnitFloorNumber,
                                UnitNumber = ifExists.UnitNumber,
                                UnitStatus = ifExists.UnitStatus,
                                Description = ifExists.Description,
                                IsPrimary = ifExists.IsPrimary,
                                UnitRole = ifExists.UnitRole,
                                UnitFurnishType = ifExists.UnitFurnishType,
                                UnitType = ifExists.UnitType,
                                LeaseFrom = ifExists.LeaseFrom.ToString(),
                                LeaseTo = ifExists.LeaseTo.ToString(),
                                UnitPrice =  ifExists.UnitPrice,
                                NumberOfBedRoom = ifExists.NumberOfBedRoom,
                                NumberOfBathroom = ifExists.NumberOfBathroom,
                                UnitSoldDate = ifExists.UnitSoldDate.ToString(),
                            };

                            response.OwnerTenantIfo = ownerTenant;


                            // All account rows of the unit are fetched once and every total and
                            // list below filters this in-memory list, so a unit with no accounts
                            // gets totals of "0" and empty item lists.
                            var accounts = await _db.Accounts.Where(i => i.Unit.UnitId == ifExists.UnitId).ToListAsync();
                            if(accounts is not null)
                            {

                                // Each total sums Fees of matching rows and sends the result as
                                // text; for example, invoiced maintenance bills of 120 and 80 plus
                                // a paid one of 50 give MaintainPending "200", because the paid
                                // bill is not Invoiced.
                                response.MaintainPending = accounts.Where(i => (i.BillFor == Bill.Mantainence) && i.PaymentStatus == PaymentStatus.Invoiced).Sum(i => i.Fees).ToString() ?? "0";
                                // Renovation, Penant and Residence bills form one deposit group:
                                // rows marked Paid are summed here and rows marked Refund on the
                                // next line, so a single bill counts in at most one of the two.
                                response.RenovationDeposite = accounts.Where(i => (i.BillFor == Bill.Renovation || i.BillFor == Bill.Penant || i.BillFor == Bill.Residence) && i.PaymentStatus == PaymentStatus.Paid).Sum(i => i.Fees).ToString() ?? "0";
                                response.Renovationrefund = accounts.Where(i => (i.BillFor == Bill.Renovation || i.BillFor == Bill.Penant || i.BillFor == Bill.Residence) && i.PaymentStatus == PaymentStatus.Refund).Sum(i => i.Fees).ToString() ?? "0";
                                // Pending penalties and facility usage count Invoiced rows only,
                                // and FacilitiesDeposite likewise counts Facilities rows that are
                                // Invoiced, not Paid.
                                response.PenantyPending = accounts.Where(i => i.BillFor == Bill.Penalty && i.PaymentStatus == PaymentStatus.Invoiced).Sum(i => i.Fees).ToString() ?? "0";
                                response.FacilitiesDeposite = accounts.Where(i => i.BillFor == Bill.Facilities && i.PaymentStatus == PaymentStatus.Invoiced).Sum(i => i.Fees).ToString() ?? "0";
                                response.FacilitiesUsagePending = accounts.Where(i => i.BillFor == Bill.FacilitiesUsage && i.PaymentStatus == PaymentStatus.Invoiced).Sum(i => i.Fees).ToString() ?? "0";
                                // Unlike the totals, the item lists keep rows of every payment
                                // status, so a paid maintenance bill appears here but not in
                                // MaintainPending.
                                var maintain = accounts.Where(i => i.BillFor == Bill.Mantainence).ToList();
                                if(maintain is not null)
                                {
                                    var MainList = new List<AccountsRequest>();
                                    foreach(var acc in maintain)
                                    {
                                        // Each account is copied field by field into a new
                                        // AccountsRequest, with the bill kind sent as PaymentFor.
                                        var billRequest = new AccountsRequest();
                                        billRequest.AccountsId = acc.AccountsId.ToString();
                                        billRequest.ResidenceId = acc.Residence?.ResidenceId.ToString();
                                        billRequest.FeeTitle = acc.FeeTitle;
                                        billRequest.Fees = acc.Fees;
                                        billRequest.Description = acc.Description;
                                        billRequest.DateCreated = acc.DateCreated.ToString();
                                        // In the maintenance, renovation and penalty lists a
                                        // missing SendDate or Repeat becomes an empty string.
                                        billRequest.SendDate = acc.SendDate ?? "";
                                        billRequest.Repeat = acc.Repeat ?? "";
                                        billRequest.IsClose = acc.IsClose;
                                        billRequest.Description = acc.Description;
                                        billRequest.PaymentStatus = acc.PaymentStatus;
                                        billRequest.PaymentFor = acc.BillFor;
                                        MainList.Add(billRequest);
                                    }

                                    // Adds every mapped item to the repeated field in one call.
                                    response.MaintainItems.Add(MainList);
                                }


                                // Uses the same three bill kinds as the deposit and refund totals
                                // above.
                                var renovation = accounts.Where(i => i.BillFor == Bill.Renovation || i.BillFor == Bill.Penant || i.BillFor == Bill.Residence).ToList();
                                if(renovation is not null)
                                {
                                    var RenList = new List<AccountsRequest>();
                                    foreach(var acc in renovation)
                                    {
                                        var billRequest = new AccountsRequest();
                                        billRequest.AccountsId = acc.AccountsId.ToString();
                                        billRequest.ResidenceId = acc.Residence?.ResidenceId.ToString();
                                        billRequest.FeeTitle = acc.FeeTitle;
                                        billRequest.Fees = acc.Fees;
                                        billRequest.Description = acc.Description;
                                        billRequest.DateCreated = acc.DateCreated.ToString();
                                        billRequest.SendDate = acc.SendDate ?? "";
                                        billRequest.Repeat = acc.Repeat ?? "";
                                        billRequest.IsClose = acc.IsClose;
                                        billRequest.Description = acc.Description;
                                        billRequest.PaymentStatus = acc.PaymentStatus;
                                        billRequest.PaymentFor = acc.BillFor;
                                        RenList.Add(billRequest);
                                    }

                                    response.RenovationItems.Add(RenList);
                                }
                                

                                var penalty = accounts.Where(i => i.BillFor == Bill.Penalty).ToList();
                                if(penalty is not null)
                                {
                                    var PenList = new List<AccountsRequest>();
                                    foreach(var acc in penalty)
                                    {
                                        var billRequest = new AccountsRequest();
                                        billRequest.AccountsId = acc.AccountsId.ToString();
                                        billRequest.ResidenceId = acc.Residence?.ResidenceId.ToString();
                                        billRequest.FeeTitle = acc.FeeTitle;
                                        billRequest.Fees = acc.Fees;
                                        billRequest.Description = acc.Description;
                                        billRequest.DateCreated = acc.DateCreated.ToString();
                                        billRequest.SendDate = acc.SendDate ?? "";
                                        billRequest.Repeat = acc.Repeat ?? "";
                                        billRequest.IsClose = acc.IsClose;
                                        billRequest.Description = acc.Description;
                                        billRequest.PaymentStatus = acc.PaymentStatus;
                                        billRequest.PaymentFor = acc.BillFor;
                                        PenList.Add(billRequest);
                                    }

                                    response.PenantyItems.Add(PenList);
                                }

                                // Facilities and FacilitiesUsage bills share one list, while their
                                // totals above are kept apart.
                                var facilities = accounts.Where(i => i.BillFor == Bill.Facilities || i.BillFor == Bill.FacilitiesUsage).ToList();
                                if(facilities is not null)
                                {
                                    var FacList = new List<AccountsRequest>();
                                    foreach(var acc in facilities)
                                    {
                                        var billRequest = new AccountsRequest();
                                        billRequest.AccountsId = acc.AccountsId.ToString();
                                        billRequest.ResidenceId = acc.Residence?.ResidenceId.ToString();
                                        billRequest.FeeTitle = acc.FeeTitle;
                                        billRequest.Fees = acc.Fees;
                                        billRequest.Description = acc.Description;
                                        billRequest.DateCreated = acc.DateCreated.ToString();
                                        // In this list a missing SendDate or Repeat is sent as "0"
                                        // instead of the empty string the other lists use, so
                                        // clients must accept both forms.
                                        billRequest.SendDate = acc.SendDate is not null ? acc.SendDate : "0";
                                        billRequest.Repeat = acc.Repeat is not null ? acc.Repeat : "0";
                                        billRequest.IsClose = acc.IsClose;
                                        billRequest.Description = acc.Description;
                                        billRequest.PaymentStatus = acc.PaymentStatus;
                                        billRequest.PaymentFor = acc.BillFor;
                                        FacList.Add(billRequest);
                                    }

                                    response.FacilitiesItems.Add(FacList);
                                }
                                
                            }    
                        }
                        else
                            response.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }; 
                }
                else
                    response.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }; 

                // On a not-found branch the returned response carries only its Error.
                return await Task.FromResult(response);
            }
            catch (Exception ex)
            {
                // Any exception, including a malformed id or a database failure, ends here; the
                // message joins the exception and inner exception texts, and the gRPC call still
                // completes normally with the code only in the body.
                return new UnitAccountsResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
    }
}
