/*
 * Builds a financial summary for one unit. It loads the unit with its user and building, looks up
 * the owner and tenant separately for contact details, and copies the unit's attributes. It then
 * loads every account attached to the unit once. Everything else comes from that in-memory list:
 * per-category totals by bill type and status, per-category item lists, and the owner's and
 * tenant's open maintenance and water bills. An unknown unit id gives a NotFound error, and any
 * exception, including a malformed id, becomes a 500 error in the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Services
{
	public partial class AccountsService : RpcAccounts.RpcAccountsBase
	{
		public async override Task<UnitAccountsResponse> GetUnitAccounts(UnitAccountsRequest request, ServerCallContext context)
		{
			try
			{
				// Guid.Parse runs inside the query, so a malformed UnitId throws here and ends in
				// the catch.
				var ifExists = await _db.Units.Include(u => u.User).Include(b => b.Building).FirstOrDefaultAsync(x => x.UnitId == Guid.Parse(request.UnitId));          
				UnitAccountsResponse acc = new UnitAccountsResponse();  
				if (ifExists != null)
				{
						OwnerTenantIfo ownerTenantIfo = new OwnerTenantIfo(); 

						// The owner is found through the unit's UserId and the tenant through the
						// unit's Tenant id. Either lookup may find nobody, and that side of
						// OwnerTenantIfo then stays unset.
						var owner = await _db.Users.FirstOrDefaultAsync(i => i.UserId == ifExists.UserId);
						if(owner != null)
						{
								UserRequest ownerRequest = new UserRequest()
								{
								FirstName = owner.FirstName,
								LastName = owner.LastName,
								PhoneNumber = owner.PhoneNumber,
								NRIC = owner.NRIC
							};
							ownerTenantIfo.Owner = ownerRequest;
						}

						var tenant = await _db.Users.FirstOrDefaultAsync(i => i.UserId == ifExists.Tenant);									
						if(tenant != null)
						{
								UserRequest tenantRequest = new UserRequest()
								{
								FirstName = tenant.FirstName,
								LastName = tenant.LastName,
								PhoneNumber = tenant.PhoneNumber,
								NRIC = tenant.NRIC
							};
							ownerTenantIfo.Tenant = tenantRequest;
						}
							// Lease and sold dates are sent as ToString text, so their format
							// follows the server's culture.
							UnitRequest unitRequest = new UnitRequest()
						{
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
							UnitPrice = ifExists.UnitPrice,
							NumberOfBedRoom = ifExists.NumberOfBedRoom,
							NumberOfBathroom = ifExists.NumberOfBathroom,
							UnitSoldDate = ifExists.UnitSoldDate.ToString()
						};
						acc.UnitIfo = unitRequest;
						acc.OwnerTenantIfo = ownerTenantIfo;
						// This single query loads all of the unit's accounts, and every total and
						// list below filters this list in memory instead of going back to the
						// database.
						var accounts = await _db.Accounts.Where(i => i.Unit.UnitId == ifExists.UnitId).ToListAsync();
						if(accounts != null)									
						{
							// Each total sums Fees over bills of one category and status, and Sum
							// over no matching bills returns zero. For example, pending
							// maintenance bills of 100 and 50 give a MaintainPending of 150, while
							// a paid maintenance bill adds nothing.
							acc.MaintainPending = accounts.Where(i => i.BillFor == Bill.MAINTENANCE && i.PaymentStatus == PaymentStatus.PENDING).Sum(i => i.Fees).ToString() ?? "0";
							// Renovation, renovation fees and site-visit fees form one category.
							// The deposit total counts only DEPOSITE bills and the refund total
							// only REFUND_DEPOSIT bills, so no bill is counted in both.
							acc.RenovationDeposite = accounts.Where(i => (i.BillFor == Bill.RENOVATION || i.BillFor == Bill.RENOVATION_FEES || i.BillFor == Bill.SITE_VISIT_FEES) && i.PaymentStatus == PaymentStatus.DEPOSITE).Sum(i => i.Fees).ToString() ?? "0";
							acc.Renovationrefund = accounts.Where(i => (i.BillFor == Bill.RENOVATION || i.BillFor == Bill.RENOVATION_FEES || i.BillFor == Bill.SITE_VISIT_FEES) && i.PaymentStatus == PaymentStatus.REFUND_DEPOSIT).Sum(i => i.Fees).ToString() ?? "0";
							acc.PenantyPending = accounts.Where(i => i.BillFor == Bill.PENNALTY && i.PaymentStatus == PaymentStatus.PENDING).Sum(i => i.Fees).ToString() ?? "0";
							// Facility booking and usage are summed separately, and both count
							// only PENDING bills.
							acc.FacilitiesDeposite = accounts.Where(i => i.BillFor == Bill.FACILITY_BOOKING && i.PaymentStatus == PaymentStatus.PENDING).Sum(i => i.Fees).ToString() ?? "0";
							acc.FacilitiesUsagePending = accounts.Where(i => i.BillFor == Bill.USAGE && i.PaymentStatus == PaymentStatus.PENDING).Sum(i => i.Fees).ToString() ?? "0";
							// Unlike the totals, the item lists include bills of every status in
							// their category.
							var maintenanceBill = accounts.Where(i => i.BillFor == Bill.MAINTENANCE).ToList();
							if(maintenanceBill != null)
							{
								var maintainItems = new List<AccountsRequest>();
								foreach(var i in maintenanceBill)
								{
									AccountsRequest billRequest = new AccountsRequest()
									{
										AccountsId = i.AccountsId.ToString(),
										ResidenceId = i.Residence?.ResidenceId.ToString(),
										FeeTitle = i.FeeTitle,
										Fees = i.Fees,
										Description = i.Description,
										DateCreated = i.DateCreated.ToString(),
										SendDate = i.SendDate ?? "",
										Repeat = i.Repeat ?? "",
										IsClose = i.IsClose,
										PaymentStatus = i.PaymentStatus,
										PaymentFor = i.BillFor
									};
									maintainItems.Add(billRequest);
								}
								// Adding a list to a repeated protobuf field appends each of its
								// elements.
								acc.MaintainItems.Add(maintainItems);
							}
							var renovationBill = accounts.Where(i => i.BillFor == Bill.RENOVATION || i.BillFor == Bill.RENOVATION_FEES || i.BillFor == Bill.SITE_VISIT_FEES).ToList();
							if(renovationBill != null)
							{
								var renovationItems = new List<AccountsRequest>();
								foreach(var i in renovationBill)
								{
									AccountsRequest billRequest = new AccountsRequest()
									{
										AccountsId = i.AccountsId.ToString(),
										ResidenceId = i.Residence?.ResidenceId.ToString(),
										FeeTitle = i.FeeTitle,
										Fees = i.Fees,
										Description = i.Description,
										DateCreated = i.DateCreated.ToString(),
										SendDate = i.SendDate ?? "",
										Repeat = i.Repeat ?? "",
										IsClose = i.IsClose,
										PaymentStatus = i.PaymentStatus,
										PaymentFor = i.BillFor
									};
									renovationItems.Add(billRequest);
								}
								acc.RenovationItems.Add(renovationItems);
							}
							var penantyBill = accounts.Where(i => i.BillFor == Bill.PENNALTY).ToList();
							if(penantyBill != null)
							{
								var penantyItems = new List<AccountsRequest>();
								foreach(var i in penantyBill)
								{
									AccountsRequest billRequest = new AccountsRequest()
									{
										AccountsId = i.AccountsId.ToString(),
										ResidenceId = i.Residence?.ResidenceId.ToString(),
										FeeTitle = i.FeeTitle,
										Fees = i.Fees,
										Description = i.Description,
										DateCreated = i.DateCreated.ToString(),
										SendDate = i.SendDate ?? "",
										Repeat = i.Repeat ?? "",
										IsClose = i.IsClose,
										PaymentStatus = i.PaymentStatus,
										PaymentFor = i.BillFor
									};
									penantyItems.Add(billRequest);
								}
								acc.PenantyItems.Add(penantyItems);
							}
							// The facility list combines booking and usage bills. Here a missing
							// SendDate or Repeat becomes "0" rather than the empty string used by
							// the other lists.
							var facilitiesBill = accounts.Where(i => i.BillFor == Bill.FACILITY_BOOKING || i.BillFor == Bill.USAGE).ToList();
							if(facilitiesBill != null)
							{
								var facilitiesItems = new List<AccountsRequest>();
								foreach(var i in facilitiesBill)
								{
									AccountsRequest billRequest = new AccountsRequest()
									{
										AccountsId = i.AccountsId.ToString(),
										ResidenceId = i.Residence?.ResidenceId.ToString(),
										FeeTitle = i.FeeTitle,
										Fees = i.Fees,
										Description = i.Description,
										DateCreated = i.DateCreated.ToString(),
										SendDate = i.SendDate ?? "0",
										Repeat = i.Repeat ?? "0",
										IsClose = i.IsClose,
										PaymentStatus = i.PaymentStatus,
										PaymentFor = i.BillFor
									};
									facilitiesItems.Add(billRequest);
								}
								acc.FacilitiesItems.Add(facilitiesItems);
							}
							// Item1/Item2: the owner's open maintenance and water bills; Item3/Item4: the tenant's, where the unit is rented.
							AccountsRequest Due(Accounts i) => new AccountsRequest { AccountsId = i.AccountsId.ToString(), ResidenceId = i.ResidenceId.ToString(), User = Extensions.UnitExtensions.ConvertToUserRequest(i.User),
								FeeTitle = i.FeeTitle ?? "", Fees = i.Fees, Description = i.Description, PaymentStatus = i.PaymentStatus, PaymentFor = i.BillFor, DateCreated = i.DateCreated.ToString(), DateModified = i.DateModified.ToString() };
							// A bill is open for a person when its type matches, its UserId equals
							// that person's id and its residence is the unit's residence. Active
							// always qualifies, and Overdue only when overdue is true. A missing
							// owner or tenant is replaced by Guid.Empty, so only bills with an
							// empty UserId match.
							bool Open(Accounts i, BillModel bill, User user, bool overdue) => i.BillFor == bill && i.UserId == (user?.UserId ?? Guid.Empty) && i.ResidenceId == ifExists.ResidenceId
								&& (i.PaymentStatus == PaymentStatus.Active || (overdue && i.PaymentStatus == PaymentStatus.Overdue));
							acc.Item1.Add(accounts.Where(i => Open(i, Bill.Maintenance, owner, true)).Select(Due));
							acc.Item2.Add(accounts.Where(i => Open(i, Bill.Water, owner, true)).Select(Due));
							if (ifExists.RentAvailable)
							{
								// Tenant lists are filled only when RentAvailable is set. The
								// tenant's maintenance list admits Active bills only, while the
								// tenant's water list also admits Overdue ones.
								acc.Item3.Add(accounts.Where(i => Open(i, Bill.Maintenance, tenant, false)).Select(Due));
								acc.Item4.Add(accounts.Where(i => Open(i, Bill.Water, tenant, true)).Select(Due));
							}
						}
					return await Task.FromResult(acc);
				}
				else
				{							
						// Reached when no unit has the parsed id, and reported with a NotFound
						// code.
						acc.Error = new ErrorModel{ Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
						return await Task.FromResult(acc);
				}
			}
			catch(Exception e)	
			{
					// A fresh reply is built here, so any unit details copied before the failure
					// are dropped and only the error is returned.
					var ackError = new UnitAccountsResponse
					{
						Error = new ErrorModel { 
							Message = e.Message + " " + e.InnerException?.Message, 
							Code = Convert.ToInt32(HttpStatusCode.InternalServerError), 
							IsOk = false 
						}
					}; 
					return await Task.FromResult(ackError);
			}
		}
	}
}
