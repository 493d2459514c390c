/*
 * Serves dashboard counts over gRPC to the three admin roles. One call counts records across the
 * whole database: residences, managements, buildings, users holding the User role, and residences
 * whose subscription ends within the next three months. The other call counts records belonging to
 * a single residence. Both calls put the counts into the response as strings. They never throw:
 * any exception is caught, and the same response object is returned with its Error field set and a
 * 500 code, so callers must check Error before reading the counts.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility.Extensions;
using System.Net;
using AccountRole = SOLRITRA.GrpcService.AccountRoleModel;
using ComplaintStatus = SOLRITRA.GrpcService.StatusModel;
using TechnicianWorkStatus = SOLRITRA.GrpcService.StatusModel;
using UnitStatus = SOLRITRA.GrpcService.UnitStatusModel;

namespace SOLRITRA.GrpcService.Services
{
    public class DashboardService : RpcDashboard.RpcDashboardBase
    {
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;
        public DashboardService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Roles are listed comma-separated, so holding any one of the three roles is enough to
        /// call this.
        /// </summary>
        [Authorize(Roles = StaticAccountRole.AccountRoleList.SuperAdmin + "," + StaticAccountRole.AccountRoleList.Admin + "," + StaticAccountRole.AccountRoleList.ManagementAdmin)]
        public override async Task<SuperAdminResponse> SuperAdminProvider(Empty request, ServerCallContext context)
        {

            SuperAdminResponse obj = new SuperAdminResponse();
            try
            {
                int residenceCount = await _db.Residences.CountAsync();
                int managementCount = await _db.Managements.CountAsync();
                int buildingCount = await _db.Buildings.CountAsync();
                // All users are loaded into memory so their Role lists can be scanned here. A user
                // is counted once for each User entry in their list, so a duplicate entry is
                // counted twice.
                List<User> users = await _db.Users.ToListAsync();
                int userCount = 0;
                if (users.Count()> 0)
                {
                    foreach (var user in users)
                    {
                        foreach (var accRole in user.Role)
                        {
                            if (accRole == AccountRole.User)
                            {
                                userCount++;
                            }
                        }
                    }
                }
                // Uses local time including the time of day. Because parsed end dates fall at
                // midnight, a subscription ending today is already earlier than currentDate and is
                // not counted.
                DateTime currentDate = DateTime.Now;
                DateTime threeMonthsFromNow = currentDate.AddMonths(3);
                List<Residence> residences = await _db.Residences.ToListAsync();
                // SubscriptionEnd is stored as text and parsed with the invariant culture. "M" and
                // "d" accept one or two digits, so both 3/7/yyyy and 03/07/yyyy parse. Text in any
                // other shape, such as text with a time part, fails TryParseExact and is skipped
                // without an error. Both ends of the window are inclusive.
                int residenceExpiry = residences.Count(x => DateTime.TryParseExact(x.SubscriptionEnd, "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var endDate) && endDate >= currentDate && endDate <= threeMonthsFromNow);
                
                obj.ResidencyCount = residenceCount.ToString();
                obj.ManagementCount = managementCount.ToString();
                obj.BuildingCount = buildingCount.ToString();
                obj.UserCount = userCount.ToString();
                obj.ResidencyExpiry = residenceExpiry.ToString();

                return await Task.FromResult(obj);
            }
            catch (Exception ex)
            {
                // The inner exception's message is added when there is one; when there isn't, the
                // message ends with a trailing space.
                obj.Error = new ErrorModel()
                {
                    Message = $"{ex.Message} {ex.InnerException?.Message}",
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(obj);
            }
        }

        [Authorize(Roles = StaticAccountRole.AccountRoleList.SuperAdmin + "," + StaticAccountRole.AccountRoleList.Admin + "," + StaticAccountRole.AccountRoleList.ManagementAdmin)]
        public override async Task<ManagementAdminResponse> ManagementAdminProvider(DResidenceLookupModel request, ServerCallContext context)
        {

            ManagementAdminResponse obj = new ManagementAdminResponse();
            try
            {
                // Guid.Parse throws on a malformed id, and that exception reaches the catch below.
                // If no residence matches, residence is null and every filter below compares
                // against null instead of a real residence.
                Residence? residence = await _db.Residences.Where(x => x.ResidenceId == Guid.Parse(request.ResidenceId)).FirstOrDefaultAsync();
                int buildingCount = await _db.Buildings.Where(x => x.Residence == residence).CountAsync();
                // Only users of this residence whose Role list contains User are counted.
                int userCount = await _db.Users.Where(x => x.Residence == residence && x.Role.Contains(AccountRole.User)).CountAsync();
                int pendingComplaintCount = await _db.Complaints.Where(x => x.Residence == residence && x.Status == ComplaintStatus.Pending).CountAsync();
                int serviceProviderCount = await _db.SerProviders.Where(x => x.Residence == residence).CountAsync();
                // Counts only bookings whose status is Activo.
                int facilitycount = await _db.FacilityBookings.Where(x=>x.Residence==residence && x.Status == StatusModel.Activo).CountAsync();
                int paymentcount = await _db.Accounts.Where(x=>x.Residence ==residence && x.VerifiedAdminStatus == AdminpaymentStatus.Verified).CountAsync();
                // Counts units marked UserDeleted, reaching the residence through each unit's
                // building; the result fills UserUnitCount.
                int unitcount = await _db.Units.Where(x=>x.Building.Residence==residence && x.UnitStatus==UnitStatus.UserDeleted).CountAsync();
                // Both technician counts reach the residence through Management and use the shared
                // StatusModel through the TechnicianWorkStatus alias.
                int taskpendingcount = await _db.Technicians.Where(x => x.Management.Residence == residence && x.Status == TechnicianWorkStatus.Pending).CountAsync();
                int taskprocesscount = await _db.Technicians.Where(x => x.Management.Residence == residence && x.Status == TechnicianWorkStatus.InProgress).CountAsync();

                obj.BuildingCount = buildingCount.ToString();
                obj.UserCount = userCount.ToString();
                obj.PendingComplaint = pendingComplaintCount.ToString();
                obj.ServiceProviderCount = serviceProviderCount.ToString();
                obj.FacilityCount = facilitycount.ToString();
                obj.PaymentCount = paymentcount.ToString();
                obj.UserUnitCount=unitcount.ToString();
                obj.TaskPendingCount=taskpendingcount.ToString();
                obj.TaskProcessCount=taskprocesscount.ToString();
                return await Task.FromResult(obj);
            }
            catch (Exception ex)
            {
                // Failures use the same error shape as SuperAdminProvider, and any counts already
                // assigned stay on obj.
                obj.Error = new ErrorModel()
                {
                    Message = $"{ex.Message} {ex.InnerException?.Message}",
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(obj);
            }
        }
    }

}
