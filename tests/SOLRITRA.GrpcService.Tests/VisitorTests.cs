/*
 * Exercises the visitor service end to end. NewHome builds a fresh residence with a resident and a
 * guard, and tests then call visitor.RpcVisitor as resident, guard or administrator. They check
 * the reply, the stored Visitor and Parking rows, and the notifications the fixture captured.
 * Invitations from AddVisitor or InsertVisitor become pre-visits that a guard validates and then
 * checks in or out through GuardUpdateVisitor. Walk-ins from AddVisitorNew are checked in on
 * creation. The listing tests depend on this state to decide which visitor shows in which list.
 */
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class VisitorTests(AppFixture app)
{
    /// <summary>
    /// Fixes the service name; Send, List and Lookup below then fix the request and reply types for
    /// the three call shapes the tests use.
    /// </summary>
    Task<TResp> Rpc<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("visitor.RpcVisitor", method, req, token);
    Task<VisitorResponse> Send(string method, VisitorRequest req, string token) => Rpc<VisitorRequest, VisitorResponse>(method, req, token);
    Task<VisitorsList> List(string method, ResidenceVisitorLookupModel req, string token) => Rpc<ResidenceVisitorLookupModel, VisitorsList>(method, req, token);
    /// <summary>
    /// Wraps a Guid as the string VisitorId that the lookup message carries.
    /// </summary>
    Task<VisitorRequest> Lookup(string method, Guid id, string token) => Rpc<VisitorLookupModel, VisitorRequest>(method, new() { VisitorId = id.ToString() }, token);
    /// <summary>
    /// Find returns null when no row has that id, which the delete checks rely on.
    /// </summary>
    Visitor Row(Guid id) => app.Db(db => db.Visitors.Find(id));
    /// <summary>
    /// Returns the same instance so callers can keep using its generated ids.
    /// </summary>
    T Save<T>(T row) { app.Db(db => { db.Add(row); return db.SaveChanges(); }); return row; }

    /// <summary>
    /// Guard holds the guard's token, not an entity; Token is the resident's.
    /// </summary>
    record Home(Residence Residence, Building Building, Unit Unit, string Token, User Resident, string Guard);

    /// <summary>A residence with a building, a unit "A312" owned by a signed-in resident (device token and phone of their own), and a signed-in guard.</summary>
    async Task<Home> NewHome()
    {
        // The residence and building are saved first because the resident and guard sign in
        // against the residence id.
        var residence = Save(new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Los Robles", DateCreated = DateTime.Now });
        var building = Save(new Building { BuildingId = Guid.NewGuid(), BuildingName = "Torre A", ResidenceId = residence.ResidenceId, DateCreated = DateTime.Now });
        var (token, resident) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        // A unique device token and a random eight-digit number after +569 give each home its own
        // notification addresses, so Received can pick this resident's messages out from other
        // tests'.
        resident.DeviceToken = "device-" + Guid.NewGuid().ToString("N");
        resident.PhoneNumber = "+569" + Random.Shared.Next(10000000, 99999999);
        // The entity came back from SignIn, so the changes are written with Update.
        app.Db(db => { db.Users.Update(resident); return db.SaveChanges(); });
        // Prefix A, floor 3 and number 12 are what the listings render as the unit label A312.
        var unit = Save(new Unit { UnitId = Guid.NewGuid(), BuildingId = building.BuildingId, ResidenceId = residence.ResidenceId, UserId = resident.UserId,
            UnitPrefix = "A", UnitFloorNumber = "3", UnitNumber = "12", DateCreated = DateTime.Now });
        var (guard, _) = await app.SignIn(AccountRoleModel.SecurityGuard, residence.ResidenceId);
        return new Home(residence, building, unit, token, resident, guard);
    }

    /// <summary>
    /// Reusing one code across calls lets a test count visits against that code's limit; this
    /// request carries the residence in ResidenceUuid rather than ResidenceId.
    /// </summary>
    VisitorRequest PreVisit(Home h, string code, VisitorType type = VisitorType.Vtnull) => new()
    {
        Name = "Ana", VehicleNumber = "AB-12", Code = code, VisitorType = type, UserId = h.Resident.UserId.ToString(),
        UnitId = h.Unit.UnitId.ToString(), BuildingId = h.Building.BuildingId.ToString(), ResidenceUuid = h.Residence.ResidenceId.ToString()
    };

    [Fact]
    public async Task ResidentInvitesOrPreVisitsWithOvernightParkingWithinTheCodesLimits()
    {
        var h = await NewHome();
        // Only user and residence are given; the later lookup by UnitId and BuildingId check show
        // the service finds the resident's unit and building itself.
        var invite = await Send("AddVisitor", new() { Name = "Luis", VehicleNumber = "ZZ-99", PerpouseOfVisit = 2, UserId = h.Resident.UserId.ToString(),
            ResidenceId = h.Residence.ResidenceId.ToString() }, h.Token);
        Assert.True(invite.IsOk, invite.Error?.Message);
        var invited = app.Db(db => db.Visitors.Single(v => v.Name == "Luis" && v.UnitId == h.Unit.UnitId));
        Assert.True(invited.IsPreVisit && !invited.IsCheckIn && invited.DateCreated != null && invited.BuildingId == h.Building.BuildingId);

        var code = Guid.NewGuid().ToString("N");
        // The new id comes back in LastInsertId; the overnight type also occupies a parking row
        // bound to the visitor.
        var pre = await Send("InsertVisitor", PreVisit(h, code, VisitorType.Overnight), h.Token);
        Assert.True(pre.IsOk, pre.Error?.Message);
        var visitor = Row(Guid.Parse(pre.LastInsertId));
        var parking = app.Db(db => db.Parkings.Single(p => p.VisitorId == visitor.VisitorId));
        Assert.Equal((ParkingType.Overnight, ParkingStatus.Occupied, false, h.Residence.ResidenceId), (parking.ParkingType, parking.ParkingStatus, parking.Available, parking.ResidenceId));
        Assert.Equal((VisitorType.Overnight, true, code), (visitor.VisitorType, visitor.IsPreVisit, visitor.Code));
        Assert.NotNull(visitor.DateCreated);

        // The insert above used this code once, so nine more reach 1 + 9 = 10 and the eleventh is
        // refused.
        for (var i = 0; i < 9; i++) Assert.True((await Send("UserInsertVisitor", PreVisit(h, code), h.Token)).IsOk);
        var full = await Send("UserInsertVisitor", PreVisit(h, code), h.Token);
        Assert.False(full.IsOk);
        Assert.StartsWith("Has alcanzado el máximo de 10 visitas", full.Error.Message);

        // An unknown residence or unit returns its message in Error, and the lookup for lost-unit
        // shows no row was saved.
        var noResidence = PreVisit(h, "x"); noResidence.ResidenceUuid = Guid.NewGuid().ToString();
        Assert.Equal("Residencia no encontrada.", (await Send("InsertVisitor", noResidence, h.Token)).Error.Message);
        var noUnit = PreVisit(h, "lost-unit"); noUnit.UnitId = Guid.NewGuid().ToString();
        Assert.Equal("Unidad no encontrada.", (await Send("InsertVisitor", noUnit, h.Token)).Error.Message);
        Assert.False(app.Db(db => db.Visitors.Any(v => v.Code == "lost-unit")));
        var (stranger, who) = await app.SignIn(AccountRoleModel.User, h.Residence.ResidenceId);
        // A resident without a unit is answered in Response rather than Error.
        Assert.Equal("Lo siento, no tienes una propiedad.", (await Send("AddVisitor", new() { UserId = who.UserId.ToString(), Name = "X" }, stranger)).Response);
        Assert.Equal(StatusCode.Unauthenticated, (await Assert.ThrowsAsync<RpcException>(() => Send("InsertVisitor", PreVisit(h, "y"), null))).StatusCode);
    }

    [Fact]
    public async Task GuardRegistersAWalkInCheckedInWithPhotoAndParkingAndTheResidentIsNotified()
    {
        var h = await NewHome();
        var spot = Save(new Parking { ParkingId = Guid.NewGuid(), ParkingNumber = 7, ResidenceId = h.Residence.ResidenceId });
        // The guard's walk-in carries IC proof bytes, which are stored as the visitor's File.
        var walkIn = await Send("AddVisitorNew", new() { Name = "Pedro", ICNumber = "12.345.678-9", PerpouseOfVisit = 1, VehicleNumber = "CD-34",
            UserId = h.Resident.UserId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString(), UnitId = h.Unit.UnitId.ToString(),
            ParkingId = spot.ParkingId.ToString(), ICProof = ByteString.CopyFrom(1, 2, 3) }, h.Guard);
        Assert.True(walkIn.IsOk, walkIn.Error?.Message);
        var visitor = app.Db(db => db.Visitors.Single(v => v.UnitId == h.Unit.UnitId));
        // A walk-in is checked in at creation, with its time set.
        Assert.True(visitor.IsCheckIn && !visitor.IsCheckOut && visitor.CheckIn != null);
        Assert.Equal(("1,2,3", spot.ParkingId, h.Building.BuildingId), (string.Join(",", visitor.File), visitor.ParkingId, visitor.BuildingId));
        // The chosen spot is now linked back to the visitor.
        Assert.Equal(visitor.VisitorId, app.Db(db => db.Parkings.Find(spot.ParkingId)).VisitorId);
        // Received reads what the fixture captured on each channel for the resident's device token
        // and phone; the push title shows the visitor name in upper case.
        Assert.Equal("VISITANTE : PEDRO", (await app.Received("fcm", h.Resident.DeviceToken))?.Title);
        Assert.NotNull(await app.Received("whatsapp", h.Resident.PhoneNumber));

        var mine = await Rpc<VisitorRequest, VisitorsList>("CreateVisitor", new() { UserId = h.Resident.UserId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString() }, h.Token);
        // The resident's list shows names instead of ids for building and unit, while ParkingId
        // stays the spot's id string.
        Assert.Equal(("Pedro", "Torre A", "A312", spot.ParkingId.ToString()), (mine.Items.Single().Name, mine.Items[0].BuildingId, mine.Items[0].UnitId, mine.Items[0].ParkingId));
        var (other, _) = await app.SignIn(AccountRoleModel.User);
        // A user with no unit in the residence gets this message in Response.
        Assert.Equal("Lo siento, no tienes una propiedad en la residencia.", (await Send("AddVisitorNew", new() { UnitId = Guid.NewGuid().ToString() }, other)).Response);
    }

    [Fact]
    public async Task AWalkInWithoutUserOrAnInvitationWithoutResidenceAddsNoBlankRows()
    {
        var h = await NewHome();
        // Both calls succeed even without a resident or residence, and the loop checks that the
        // stored rows keep all four links null.
        Assert.True((await Send("AddVisitorNew", new() { Name = "Sin residente", UnitId = h.Unit.UnitId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString() }, h.Guard)).IsOk);
        Assert.True((await Send("AddVisitor", new() { Name = "Sin residencia", UserId = h.Resident.UserId.ToString() }, h.Token)).IsOk);
        foreach (var name in new[] { "Sin residente", "Sin residencia" })
        {
            var v = app.Db(db => db.Visitors.Single(x => x.Name == name));
            Assert.Equal((null, null, null, null), (v.UserId, v.ResidenceId, v.UnitId, v.BuildingId));
        }
    }

    [Fact]
    public async Task APreVisitWithoutBuildingIsListedForTheResidentAndTheGuard()
    {
        var h = await NewHome();
        // Clearing BuildingId makes a pre-visit without a building.
        var req = PreVisit(h, Guid.NewGuid().ToString("N")); req.BuildingId = null;
        var id = (await Send("InsertVisitor", req, h.Token)).LastInsertId;
        var mine = await Rpc<VisitorRequest, VisitorsList>("CreateVisitor", new() { UserId = h.Resident.UserId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString() }, h.Token);
        Assert.Null(mine.Error);
        // The listing leaves BuildingId null but still renders the unit label.
        Assert.Equal((id, null, "A312"), (mine.Items.Single().VisitorId, mine.Items[0].BuildingId, mine.Items[0].UnitId));
        // Guid.Empty is passed for building and unit where no such filter is wanted, and today's
        // date bounds the range.
        string empty = Guid.Empty.ToString(), today = DateTime.Today.ToString("yyyy-MM-dd");
        Assert.Equal([id], (await Rpc<VisitorRequest, VisitorsList>("GetVisitors", new() { ResidenceId = h.Residence.ResidenceId.ToString(), BuildingId = empty, UnitId = empty,
            DateCreated = today, DateModified = today }, h.Guard)).Items.Select(v => v.VisitorId));
        var byResidence = new ResidenceVisitorLookupModel { ResidenceId = h.Residence.ResidenceId.ToString() };
        // Check-in moves the visitor into findByResidence; the next call without IsCheckIn checks
        // out and moves it into VisitorFind.
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id, IsCheckIn = true }, h.Guard)).IsOk);
        Assert.Equal([id], (await List("findByResidence", byResidence, h.Guard)).Items.Select(v => v.VisitorId));
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id }, h.Guard)).IsOk);
        Assert.Equal([id], (await List("VisitorFind", byResidence, h.Guard)).Items.Select(v => v.VisitorId));
    }

    [Fact]
    public async Task GuardValidatesAnInvitationUnknownUsedOrExpiredAndLooksOneUp()
    {
        var h = await NewHome();
        Assert.True((await Send("AddVisitor", new() { Name = "Eva", ICNumber = "9-9", UserId = h.Resident.UserId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString() }, h.Token)).IsOk);
        // Single holds because this unit has no other visitor yet.
        var id = app.Db(db => db.Visitors.Single(v => v.UnitId == h.Unit.UnitId)).VisitorId;

        var valid = await Lookup("LoadVisitorData", id, h.Guard);
        Assert.Null(valid.Error);
        // LoadVisitorData fills the id fields with display values (residence name, building name,
        // unit label), while GetVisitorById returns raw ids with the residence in ResidenceUuid.
        Assert.Equal(("Eva", "Los Robles", "Torre A", "A312", "9-9", true), (valid.Name, valid.ResidenceId, valid.BuildingId, valid.UnitId, valid.ICNumber, valid.IsPreVisit));
        var raw = await Lookup("GetVisitorById", id, h.Guard);
        Assert.Equal((id.ToString(), "Eva", h.Residence.ResidenceId.ToString()), (raw.VisitorId, raw.Name, raw.ResidenceUuid));

        Assert.Equal(404, (await Lookup("LoadVisitorData", Guid.NewGuid(), h.Guard)).Error.Code);
        // Backdating creation by five hours makes the code expire.
        app.Db(db => { db.Visitors.Find(id).DateCreated = DateTime.Now.AddHours(-5); return db.SaveChanges(); });
        Assert.StartsWith("El código ha expirado", (await Lookup("LoadVisitorData", id, h.Guard)).Error.Message);
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id.ToString(), IsCheckIn = true }, h.Guard)).IsOk);
        // The row is still five hours old, so the used message coming first shows the used check
        // wins over expiry.
        Assert.StartsWith("El código ya ha sido utilizado", (await Lookup("LoadVisitorData", id, h.Guard)).Error.Message);
    }

    [Fact]
    public async Task GuardChecksInAndOutFreeingTheParkingAtCheckOutAndVisitorsAreEditedAndDeleted()
    {
        var h = await NewHome();
        var parkingId = Save(new Parking { ParkingId = Guid.NewGuid(), ParkingNumber = 3, ResidenceId = h.Residence.ResidenceId }).ParkingId;
        Assert.True((await Send("AddVisitorNew", new() { Name = "Ana", UserId = h.Resident.UserId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString(),
            UnitId = h.Unit.UnitId.ToString(), ParkingId = parkingId.ToString() }, h.Guard)).IsOk);
        var id = app.Db(db => db.Visitors.Single(v => v.UnitId == h.Unit.UnitId)).VisitorId;

        // Checking in with new proof replaces File, and the parking stays linked.
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id.ToString(), IsCheckIn = true, ICProof = ByteString.CopyFrom(5) }, h.Guard)).IsOk);
        Assert.True(Row(id).IsCheckIn && Row(id).File.SequenceEqual(new byte[] { 5 }));
        Assert.Equal(id, app.Db(db => db.Parkings.Find(parkingId)).VisitorId);
        // A call without IsCheckIn checks out and resets the spot's VisitorId to Guid.Empty,
        // freeing it.
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id.ToString() }, h.Guard)).IsOk);
        Assert.True(Row(id).IsCheckOut && Row(id).CheckOut != null);
        Assert.Equal(Guid.Empty, app.Db(db => db.Parkings.Find(parkingId)).VisitorId);

        // Only the given field changes; the name keeps its stored value, and an unknown id is not
        // IsOk.
        Assert.True((await Send("UpdateVisitor", new() { VisitorId = id.ToString(), VehicleNumber = "NEW-1" }, h.Token)).IsOk);
        Assert.Equal(("Ana", "NEW-1"), (Row(id).Name, Row(id).VehicleNumber));
        Assert.False((await Send("UpdateVisitor", new() { VisitorId = Guid.NewGuid().ToString() }, h.Token)).IsOk);

        var byId = new VisitorLookupModel { VisitorId = id.ToString() };
        // Guards may not delete; a ManagementAdmin can, and a second delete of the same id reports
        // 404.
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => Rpc<VisitorLookupModel, VisitorResponse>("DeleteVisitor", byId, h.Guard))).StatusCode);
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        Assert.True((await Rpc<VisitorLookupModel, VisitorResponse>("DeleteVisitor", byId, admin)).IsOk);
        Assert.Null(Row(id));
        Assert.Equal(404, (await Rpc<VisitorLookupModel, VisitorResponse>("DeleteVisitor", byId, admin)).Error.Code);
    }

    [Fact]
    public async Task AnOvernightVisitorsCheckOutLeavesTheResidencesFreeVisitorParkingsListed()
    {
        var h = await NewHome();
        Save(new Parking { ParkingId = Guid.NewGuid(), ParkingNumber = 1, ParkingName = "Visita 1", ResidenceId = h.Residence.ResidenceId });
        // The overnight pre-visit occupies a parking row of its own, which check-out releases.
        var id = (await Send("InsertVisitor", PreVisit(h, Guid.NewGuid().ToString("N"), VisitorType.Overnight), h.Token)).LastInsertId;
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id, IsCheckIn = true }, h.Guard)).IsOk);
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = id }, h.Guard)).IsOk);
        // After check-out, the available list holds the seeded visitor spot alone.
        var free = await app.Call<ResidenceLookupModel, ResidencesParkingList>("residence.RpcResidence", "GetResidenceAvailableParkingListById",
            new() { ResidenceId = h.Residence.ResidenceId.ToString() }, h.Guard);
        Assert.Null(free.Error);
        Assert.Equal(["Visita 1"], free.Items.Select(p => p.ParkingName));
    }

    [Fact]
    public async Task ListsShowAResidencesVisitorsByFilterInsideLeftOvernightAndByUser()
    {
        var h = await NewHome();
        var other = await NewHome();
        var spot = Save(new Parking { ParkingId = Guid.NewGuid(), ParkingNumber = 4, ResidenceId = h.Residence.ResidenceId });
        // An empty parking string means the walk-in takes no spot.
        VisitorRequest WalkIn(Home x, string name, string parking = "") => new() { Name = name, VehicleNumber = "V", UserId = x.Resident.UserId.ToString(),
            ResidenceId = x.Residence.ResidenceId.ToString(), UnitId = x.Unit.UnitId.ToString(), ParkingId = parking };
        Assert.True((await Send("AddVisitorNew", WalkIn(h, "Inside", spot.ParkingId.ToString()), h.Guard)).IsOk);
        Assert.True((await Send("AddVisitorNew", WalkIn(h, "Left"), h.Guard)).IsOk);
        // The visitor in the second home must never appear in this home's lists.
        Assert.True((await Send("AddVisitorNew", WalkIn(other, "Elsewhere"), other.Guard)).IsOk);
        var left = app.Db(db => db.Visitors.Single(v => v.Name == "Left" && v.UnitId == h.Unit.UnitId)).VisitorId;
        Assert.True((await Send("GuardUpdateVisitor", new() { VisitorId = left.ToString() }, h.Guard)).IsOk);
        // The overnight pre-visit takes its name from PreVisit.
        var overnight = (await Send("InsertVisitor", PreVisit(h, Guid.NewGuid().ToString("N"), VisitorType.Overnight), h.Token)).LastInsertId;
        Assert.True((await Send("AddVisitor", new() { Name = "Invited", UserId = h.Resident.UserId.ToString(), ResidenceId = h.Residence.ResidenceId.ToString() }, h.Token)).IsOk);

        // Also asserts the reply has no Error, and sorts names so list order does not matter.
        string[] Names(VisitorsList l) { Assert.Null(l.Error); return l.Items.Select(v => v.Name).Order().ToArray(); }
        // Carries both residence fields, the user and today's range, so one message serves every
        // list method below.
        var byResidence = new ResidenceVisitorLookupModel { ResidenceId = h.Residence.ResidenceId.ToString(), ResidenceUuid = h.Residence.ResidenceId.ToString(),
            UserId = h.Resident.UserId.ToString(), FromDate = DateTime.Today.ToString("yyyy-MM-dd"), ToDate = DateTime.Today.ToString("yyyy-MM-dd") };
        string empty = Guid.Empty.ToString(), today = DateTime.Today.ToString("yyyy-MM-dd");
        var all = await Rpc<VisitorRequest, VisitorsList>("GetVisitors", new() { ResidenceId = h.Residence.ResidenceId.ToString(), BuildingId = empty, UnitId = empty,
            DateCreated = today, DateModified = today }, h.Guard);
        Assert.Equal(["Ana", "Inside", "Left"], Names(all)); // the invitation has no CheckIn yet
        // The listing shows the spot's number, not its id.
        Assert.Equal("4", all.Items.Single(v => v.Name == "Inside").ParkingId);
        // Status "2" narrows the list to the checked-out visitor.
        Assert.Equal(["Left"], Names(await Rpc<VisitorRequest, VisitorsList>("GetVisitors", new() { ResidenceId = h.Residence.ResidenceId.ToString(), BuildingId = empty,
            UnitId = h.Unit.UnitId.ToString(), DateCreated = today, DateModified = today, Status = "2" }, h.Guard)));
        // The resident's lists hold only the pre-visits.
        Assert.Equal(["Ana", "Invited"], Names(await List("GetAllVisitors", byResidence, h.Token)));
        Assert.Equal(["Ana", "Invited"], Names(await Rpc<VisitorRequest, VisitorsList>("FilterGetAllVisitors", new() { UserId = h.Resident.UserId.ToString(),
            UnitId = h.Unit.UnitId.ToString(), FromDate = today, ToDate = today }, h.Token)));

        // Only the checked-in walk-in that has not left counts as inside; its contact block gives
        // the owner's phone.
        var inside = await List("findByResidence", byResidence, h.Guard);
        Assert.Equal(["Inside"], Names(inside));
        Assert.Equal((h.Resident.PhoneNumber, "4"), (inside.Items[0].OwnerTenantIfo.Owner.PhoneNumber, inside.Items[0].ParkingId));
        Assert.Equal(["Inside"], Names(await List("getPreVisitorListing", byResidence, h.Guard)));
        // Every visitor not yet checked out is listed here, so only the one who left is excluded.
        Assert.Equal(["Ana", "Inside", "Invited"], Names(await List("GetAllCheckInVisitors", byResidence, h.Guard)));
        Assert.Equal(["Left"], Names(await List("VisitorFind", byResidence, h.Guard)));
        var checkedOut = await List("GetAllCheckOutVisitors", byResidence, h.Guard);
        Assert.Equal(["Left"], Names(checkedOut));
        // A checked-out visitor is marked AlreadyValidated.
        Assert.True(checkedOut.Items[0].AlreadyValidated);
        var parked = await List("GetAllOvernightParkingVisitors", byResidence, h.Guard);
        Assert.Equal([overnight], parked.Items.Select(v => v.VisitorId));
        // The overnight list returns the occupied parking row's id in ParkingUuid.
        Assert.Equal(app.Db(db => db.Parkings.Single(p => p.VisitorId == Guid.Parse(overnight))).ParkingId.ToString(), parked.Items[0].ParkingUuid);
        var byUser = await Rpc<VisitorRequest, VisitorsList>("GetAllVisitorsByUserId", new() { UserId = h.Resident.UserId.ToString() }, h.Token);
        // Listing by user returns all four of this resident's visitors, and only the one who left
        // is validated.
        Assert.Equal(["Ana", "Inside", "Invited", "Left"], Names(byUser));
        Assert.Equal(["Left"], byUser.Items.Where(v => v.AlreadyValidated).Select(v => v.Name));

        // The guard's lists give the unit's owner and tenant apart, and the tenant alone once the unit has no owner.
        var (_, tenant) = await app.SignIn(AccountRoleModel.User, h.Residence.ResidenceId);
        foreach (var owner in new Guid?[] { h.Resident.UserId, null })
        {
            // Owner and tenant are set together each round, and the second round clears the owner.
            app.Db(db => { var u = db.Units.Find(h.Unit.UnitId); (u.UserId, u.Tenant) = (owner, tenant.UserId); return db.SaveChanges(); });
            foreach (var m in new[] { "findByResidence", "getPreVisitorListing", "VisitorFind" })
            {
                // Each of these lists holds one visitor here, so Single reads its contact block.
                var c = (await List(m, byResidence, h.Guard)).Items.Single().OwnerTenantIfo;
                Assert.Equal((owner == null ? null : h.Resident.PhoneNumber, tenant.PhoneNumber), (c.Owner?.PhoneNumber, c.Tenant?.PhoneNumber));
            }
        }
    }
}
