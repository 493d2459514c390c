/*
 * Tests the dashboard gRPC service. The management dashboard counts rows for one residence, and
 * the super-admin dashboard counts across the whole database. The management test inserts, for
 * each kind, rows in and out of the counted state so every expected count is 1. The super-admin
 * test computes its expected values from the same database, since other tests leave rows there.
 */
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class DashboardTests(AppFixture app)
{
    [Fact]
    public async Task TheManagementDashboardCountsOnlyItsResidencesRowsInTheCountedStates()
    {
        var r = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Dash Park", DateCreated = DateTime.Now };
        var other = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Other Park", DateCreated = DateTime.Now };
        var building = new Building { BuildingId = Guid.NewGuid(), ResidenceId = r.ResidenceId };
        var management = new Management { ManagementId = Guid.NewGuid(), ResidenceId = r.ResidenceId, Name = "", EmailAddress = "", Address1 = "", City = "", Country = "" };
        var (_, tech) = await app.SignIn(AccountRoleModel.Technician);
        // Order creates a technician task with the given status, linked to the management and to
        // the technician user loaded from the same context.
        Technician Order(Context.AppDbContext db, StatusModel status) => new() { TechnicianId = Guid.NewGuid(), ManagementId = management.ManagementId, Status = status, JobTitle = "", TechnicianUser = db.Users.Find(tech.UserId) };
        app.Db(db =>
        {
            db.Residences.AddRange(r, other);
            // The second building belongs to the other residence and must not be counted.
            db.Buildings.AddRange(building, new Building { BuildingId = Guid.NewGuid(), ResidenceId = other.ResidenceId });
            db.Managements.Add(management);
            // Each pair of complaints, bookings, accounts and units holds exactly one row that the
            // dashboard counts, so each of those counts is 1.
            db.Complaints.AddRange(new Complaint { ComplaintId = Guid.NewGuid(), ResidenceId = r.ResidenceId, Status = StatusModel.Pendiente },
                new Complaint { ComplaintId = Guid.NewGuid(), ResidenceId = r.ResidenceId, Status = StatusModel.Procesando });
            db.SerProviders.Add(new SerProvider { SerProviderId = Guid.NewGuid(), ResidenceId = r.ResidenceId });
            db.FacilityBookings.AddRange(new FacilityBooking { FacilityBookingId = Guid.NewGuid(), ResidenceId = r.ResidenceId, Status = StatusModel.Activo },
                new FacilityBooking { FacilityBookingId = Guid.NewGuid(), ResidenceId = r.ResidenceId, Status = StatusModel.Inactivo });
            db.Accounts.AddRange(new Accounts { AccountsId = Guid.NewGuid(), ResidenceId = r.ResidenceId, VerifiedAdminStatus = AdminpaymentStatusModel.Verified },
                new Accounts { AccountsId = Guid.NewGuid(), ResidenceId = r.ResidenceId, VerifiedAdminStatus = AdminpaymentStatusModel.Pending });
            db.Units.AddRange(new Unit { UnitId = Guid.NewGuid(), BuildingId = building.BuildingId, UnitStatus = UnitStatusModel.UserDeleted },
                new Unit { UnitId = Guid.NewGuid(), BuildingId = building.BuildingId, UnitStatus = UnitStatusModel.Ussold });
            // Of three tasks, one is counted as pending and one as in process, and the Complete
            // one adds to neither.
            db.Technicians.AddRange(Order(db, StatusModel.Pending), Order(db, StatusModel.InProgress), Order(db, StatusModel.Complete));
            return db.SaveChanges();
        });
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        // A resident and a guard join the residence; the expected UserCount of 1 shows the guard
        // is not counted.
        await app.SignIn(AccountRoleModel.User, r.ResidenceId);
        await app.SignIn(AccountRoleModel.SecurityGuard, r.ResidenceId);

        var d = await app.Call<DResidenceLookupModel, ManagementAdminResponse>("dashboard.RpcDashboard", "ManagementAdminProvider",
            new DResidenceLookupModel { ResidenceId = r.ResidenceId.ToString() }, admin);
        Assert.Null(d.Error);
        // All counts come back as strings.
        Assert.Equal(["1", "1", "1", "1", "1", "1", "1", "1", "1"], new[] { d.BuildingCount, d.UserCount, d.PendingComplaint, d.ServiceProviderCount,
            d.FacilityCount, d.PaymentCount, d.UserUnitCount, d.TaskPendingCount, d.TaskProcessCount });
    }

    [Fact]
    public async Task TheSuperAdminDashboardCountsResidentsAndSubscriptionsEndingWithinThreeMonths()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        await app.SignIn(AccountRoleModel.User);
        // End formats a date that many days ahead as M/d/yyyy in the invariant culture, the format
        // the expected count parses.
        string End(int days) => DateTime.Now.AddDays(days).ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        app.Db(db =>
        {
            // 30 days falls within three months and 200 days beyond, so only the first residence
            // adds to ResidencyExpiry.
            db.Residences.AddRange(new Residence { ResidenceId = Guid.NewGuid(), SubscriptionEnd = End(30) }, new Residence { ResidenceId = Guid.NewGuid(), SubscriptionEnd = End(200) });
            return db.SaveChanges();
        });
        // Expected values cover all rows: residences, managements, buildings, User roles across
        // all users, and residences whose SubscriptionEnd parses and lies between now and three
        // months ahead; users and residences are loaded into memory for the role and date checks.
        var expected = app.Db(db => (db.Residences.Count(), db.Managements.Count(), db.Buildings.Count(),
            db.Users.ToList().Sum(u => u.Role.Count(x => x == AccountRoleModel.User)),
            db.Residences.ToList().Count(x => DateTime.TryParseExact(x.SubscriptionEnd, "M/d/yyyy", null, System.Globalization.DateTimeStyles.None, out var e) && e >= DateTime.Now && e <= DateTime.Now.AddMonths(3))));
        // Ensures the resident and the 30-day residence were counted, so the comparison is not
        // trivially against zero.
        Assert.True(expected.Item4 >= 1 && expected.Item5 >= 1);

        var d = await app.Call<Empty, SuperAdminResponse>("dashboard.RpcDashboard", "SuperAdminProvider", new Empty(), admin);
        Assert.Equal(expected, (int.Parse(d.ResidencyCount), int.Parse(d.ManagementCount), int.Parse(d.BuildingCount), int.Parse(d.UserCount), int.Parse(d.ResidencyExpiry)));
        // A resident calling the super-admin dashboard is refused with PermissionDenied.
        var (resident, _) = await app.SignIn(AccountRoleModel.User);
        Assert.Equal(Grpc.Core.StatusCode.PermissionDenied, (await Assert.ThrowsAsync<Grpc.Core.RpcException>(() =>
            app.Call<Empty, SuperAdminResponse>("dashboard.RpcDashboard", "SuperAdminProvider", new Empty(), resident))).StatusCode);
    }
}
