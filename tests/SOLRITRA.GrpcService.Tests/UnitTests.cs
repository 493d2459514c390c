/*
 * Exercises the unit gRPC service through the shared app fixture. It covers bulk creation for a
 * building, edits that set owner, tenant and parking, lists by building or residence with billing
 * totals, reads with documents and contacts, and deletion. Place seeds a residence, a building and
 * one unit per requested status straight into the database, so each test works on its own rows,
 * while app.SignIn supplies accounts and the Units helper sends every call to unit.RpcUnit.
 * Several calls go without a token; the tests show which methods still answer and which refuse
 * with Unauthenticated or PermissionDenied. Business failures arrive in the response's Error, with
 * Spanish messages or a 404 code, rather than as exceptions.
 */
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class UnitTests(AppFixture app)
{
    /// <summary>
    /// token defaults to null, which sends the call without authentication; InsertUnit answers that
    /// with Unauthenticated while other methods here answer normally.
    /// </summary>
    Task<TResp> Units<TReq, TResp>(string method, TReq req, string token = null) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("unit.RpcUnit", method, req, token);

    /// <summary>A residence with one building (IsUnitCreated as given) and, per status, one unit in it.</summary>
    (Residence Residence, Building Building, Unit[] Units) Place(bool unitsCreated, params UnitStatusModel[] statuses)
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Parque Sur", DateCreated = DateTime.Now };
        var building = new Building { BuildingId = Guid.NewGuid(), BuildingName = "Torre A", BuildingPrefix = "A", Residence = residence, IsUnitCreated = unitsCreated, DateCreated = DateTime.Now };
        // Unit numbers follow the index, so the first unit is 100 and the second 101. Units get no
        // ResidenceId of their own, only the building ties them to the residence.
        var units = statuses.Select((s, i) => new Unit { UnitId = Guid.NewGuid(), UnitPrefix = "A", UnitFloorNumber = "1", UnitNumber = $"10{i}", UnitStatus = s, Building = building, DateCreated = DateTime.Now }).ToArray();
        // Everything is saved in one SaveChanges, with the navigation properties supplying the
        // foreign keys.
        app.Db(db => { db.Residences.Add(residence); db.Buildings.Add(building); db.Units.AddRange(units); return db.SaveChanges(); });
        return (residence, building, units);
    }

    [Fact]
    public async Task InsertUnitCreatesABuildingsUnitsAndFlagsTheBuilding()
    {
        // The building starts with IsUnitCreated false so the test can see InsertUnit set it.
        var (residence, building, _) = Place(false);
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var request = new UnitRequestList { BuildingId = building.BuildingId.ToString() };
        // The floor number is the first character of each unit number, so 101 and 102 go on floor
        // 1 and 201 on floor 2.
        request.Items.Add(new[] { "101", "102", "201" }.Select(n => new UnitRequest { UnitPrefix = "A", UnitFloorNumber = n[..1], UnitNumber = n, UnitStatus = UnitStatusModel.Usavailable }));

        var response = await Units<UnitRequestList, UnitResponse>("InsertUnit", request, admin);
        Assert.True(response.IsOk, response.Error?.Message);
        Assert.Equal(["101", "102", "201"], app.Db(db => db.Units.Where(u => u.BuildingId == building.BuildingId).Select(u => u.UnitNumber).OrderBy(n => n).ToList()));
        // They belong to the building's residence (billing a residence's units reads Unit.ResidenceId).
        Assert.Equal(3, app.Db(db => db.Units.Count(u => u.BuildingId == building.BuildingId && u.ResidenceId == residence.ResidenceId)));
        Assert.True(app.Db(db => db.Buildings.Find(building.BuildingId).IsUnitCreated));

        // An empty item list is rejected in the response with Lista vacía., while the call without
        // a token after it throws instead.
        Assert.Equal("Lista vacía.", (await Units<UnitRequestList, UnitResponse>("InsertUnit", new() { BuildingId = request.BuildingId }, admin)).Error.Message);
        Assert.Equal(StatusCode.Unauthenticated, (await Assert.ThrowsAsync<RpcException>(() => Units<UnitRequestList, UnitResponse>("InsertUnit", request))).StatusCode);
    }

    [Fact]
    public async Task UpdateUnitAssignsOwnerAndParkingAndATenantRequestIsApproved()
    {
        // One available unit numbered 100, in a building already flagged as having units.
        var (residence, building, units) = Place(true, UnitStatusModel.Usavailable);
        var unit = units[0];
        var (_, owner) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var (_, tenant) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        // A parking in the same residence, not yet tied to any unit.
        var parking = new UnitParking { UnitParkingId = Guid.NewGuid(), ParkingNumber = 7, ParkingName = "R-7", ResidenceId = residence.ResidenceId };
        app.Db(db => { db.UnitParkings.Add(parking); return db.SaveChanges(); });

        // Runs without a token. The parking is passed by its id in the Description field and the
        // dates as yyyy-MM-dd strings, while UnitNumber and UnitStatus are omitted.
        var edit = await Units<UnitRequest, UnitResponse>("UpdateUnit", new()
        {
            UnitId = unit.UnitId.ToString(), BuildingId = building.BuildingId.ToString(), UserId = owner.UserId.ToString(),
            UnitRole = UnitRoleModel.Owner, UnitType = UnitTypeModel.Utapartment, NumberOfBedRoom = 3, Description = parking.UnitParkingId.ToString(),
            LeaseFrom = "2027-01-01", LeaseTo = "2027-12-31", UnitSoldDate = "2026-06-30",
        });
        Assert.True(edit.IsOk, edit.Error?.Message);
        var saved = app.Db(db => db.Units.Find(unit.UnitId));
        // The omitted number 100 and status Usavailable stay as seeded, while owner, role, type
        // and bedroom count come from the request.
        Assert.Equal((owner.UserId, "100", UnitRoleModel.Owner, UnitStatusModel.Usavailable, UnitTypeModel.Utapartment, 3),
            (saved.UserId.Value, saved.UnitNumber, saved.UnitRole, saved.UnitStatus, saved.UnitType, saved.NumberOfBedRoom));
        // Passing the parking id sets that parking row's UnitId to this unit.
        Assert.Equal(unit.UnitId, app.Db(db => db.UnitParkings.Find(parking.UnitParkingId).UnitId));
        Assert.Equal((new DateTime(2027, 1, 1), new DateTime(2027, 12, 31), new DateTime(2026, 6, 30)), (saved.LeaseFrom, saved.LeaseTo, saved.UnitSoldDate));

        // Omitted BuildingId (and UnitNumber above) leave the unit's as they are.
        var ask = await Units<UnitRequest, UnitResponse>("UpdateUnit", new() { UnitId = unit.UnitId.ToString(), UserId = tenant.UserId.ToString(), UnitRole = UnitRoleModel.Tenant });
        Assert.True(ask.IsOk, ask.Error?.Message);
        saved = app.Db(db => db.Units.Find(unit.UnitId));
        // A second user asking for the Tenant role does not replace the owner: the unit records
        // them in Tenant with TenantActive false and keeps UnitRole Owner and the owner's UserId.
        Assert.Equal((tenant.UserId, false, UnitRoleModel.Owner, owner.UserId), (saved.Tenant.Value, saved.TenantActive, saved.UnitRole, saved.UserId.Value));
        // The owner's pending list, looked up by residence and owner, shows the unit with the
        // requesting tenant until the request is approved.
        var pendingFor = new ResidentUnitListOwnerLookupModel { ResidentId = residence.ResidenceId.ToString(), UserId = owner.UserId.ToString() };
        var pending = await Units<ResidentUnitListOwnerLookupModel, UnitsList>("GetResidentOwnerUnitListById", pendingFor);
        Assert.Equal([(unit.UnitId.ToString(), tenant.UserId.ToString())], pending.Items.Select(i => (i.UnitId, i.User.UserId)));

        // Approval is found by the tenant's user id alone and sets TenantActive, which empties the
        // owner's pending list; the same call with the owner's id fails with Error actualizando.
        Assert.True((await Units<UnitRequest, UnitResponse>("UpdateTenantUnit", new() { UserId = tenant.UserId.ToString() })).IsOk);
        Assert.True(app.Db(db => db.Units.Find(unit.UnitId).TenantActive));
        Assert.Empty((await Units<ResidentUnitListOwnerLookupModel, UnitsList>("GetResidentOwnerUnitListById", pendingFor)).Items);
        Assert.Equal("Error actualizando.", (await Units<UnitRequest, UnitResponse>("UpdateTenantUnit", new() { UserId = owner.UserId.ToString() })).Error.Message);
        // An update for a unit id that does not exist fails with the same message.
        Assert.Equal("Error actualizando.", (await Units<UnitRequest, UnitResponse>("UpdateUnit", new()
            { UnitId = Guid.NewGuid().ToString(), BuildingId = building.BuildingId.ToString(), UserId = owner.UserId.ToString() })).Error.Message);
    }

    [Fact]
    public async Task ListsSelectABuildingsOrAResidencesUnitsByStatusAndRole()
    {
        // Three units: one sold, then two available; the sold unit and the first available one get
        // the owner, while the third stays unowned.
        var (residence, building, units) = Place(true, UnitStatusModel.Ussold, UnitStatusModel.Usavailable, UnitStatusModel.Usavailable);
        var (_, owner) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var (sold, active, free) = (units[0], units[1], units[2]);
        app.Db(db =>
        {
            foreach (var u in new[] { sold, active }) { var x = db.Units.Find(u.UnitId); x.UnitRole = UnitRoleModel.Owner; x.UserId = owner.UserId; }
            // Every bill is on the sold unit, with fees chosen so that each total checked below is
            // distinct.
            Accounts Bill(BillModel bill, PaymentStatusModel status, double fees) => new()
                { AccountsId = Guid.NewGuid(), UnitId = sold.UnitId, BillFor = bill, PaymentStatus = status, Fees = fees, DateCreated = DateTime.Now };
            db.Accounts.AddRange(Bill(BillModel.Maintenance, PaymentStatusModel.Pending, 100), Bill(BillModel.Maintenance, PaymentStatusModel.Nill, 40),
                Bill(BillModel.Penalty, PaymentStatusModel.Pending, 15), Bill(BillModel.FacilitiesUsage, PaymentStatusModel.Nill, 8),
                Bill(BillModel.Maintenance, PaymentStatusModel.Approved, 30), Bill(BillModel.FacilitiesUsage, PaymentStatusModel.Approved, 5));
            return db.SaveChanges();
        });
        var ofBuilding = new UnitListLookupModel { BuildingId = building.BuildingId.ToString() };
        var ofResidence = new ResidentUnitListLookupModel { ResidentId = residence.ResidenceId.ToString() };
        static string[] Ids(UnitsList l) => l.Items.Select(i => i.UnitId).Order().ToArray();
        string[] IdsOf(params Unit[] us) => us.Select(u => u.UnitId.ToString()).Order().ToArray();

        // GetUnitListById returns all three units of the building whatever their status, and both
        // sold lists return only the Ussold unit.
        Assert.Equal(IdsOf(units), Ids(await Units<UnitListLookupModel, UnitsList>("GetUnitListById", ofBuilding)));
        Assert.Equal(IdsOf(sold), Ids(await Units<UnitListLookupModel, UnitsList>("GetSoldUnitListById", ofBuilding)));
        Assert.Equal(IdsOf(sold), Ids(await Units<ResidentUnitListLookupModel, UnitsList>("GetSoldResidentUnitListById", ofResidence)));
        // Only the owned available unit is listed, with its owner's email; the sold unit and the
        // unowned one are left out.
        var activeOwners = await Units<ResidentUnitListLookupModel, UnitsList>("GetResidentUnitListById", ofResidence);
        Assert.Equal([(active.UnitId.ToString(), owner.Email)], activeOwners.Items.Select(i => (i.UnitId, i.User.Email)));

        var billed = Assert.Single((await Units<ResidentUnitListLookupModel, UnitsList>("GetSoldUnitList", ofResidence)).Items);
        Assert.Equal((sold.UnitId.ToString(), building.BuildingId.ToString(), owner.UserId.ToString()), (billed.UnitId, billed.BuildingId, billed.User.UserId));
        // Totals are strings: Pending bills sum into the pending fields (maintenance 100, penalty
        // 15, facilities 0) and Approved ones into the paid fields (maintenance 30, penalty 0,
        // facilities 5), while the Nill bills of 40 and 8 count in neither.
        Assert.Equal(("100", "15", "0", "30", "0", "5"),
            (billed.MaintainPending, billed.PenantyPending, billed.FacilitiesUsagePending, billed.MaintainPaid, billed.PenantyPaid, billed.FacilitiesUsagePaid));

        // A residence whose building has no units answers the resident list with Registro no
        // encontrado in Error.
        var (empty, _, _) = Place(false);
        Assert.Equal("Registro no encontrado", (await Units<ResidentUnitListLookupModel, UnitsList>("GetResidentUnitListById", new() { ResidentId = empty.ResidenceId.ToString() })).Error.Message);
    }

    [Fact]
    public async Task AUnitIsReadWithItsDocumentsAndGuardsSeeItsContacts()
    {
        var (residence, _, units) = Place(true, UnitStatusModel.Ussold, UnitStatusModel.Usavailable);
        var unit = units[0];
        var (_, owner) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var (_, tenant) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        // The document holds bytes 1, 2 and 3, which are read back below as hex 010203.
        var doc = new UnitDoc { UnitDocId = Guid.NewGuid(), File = [1, 2, 3], FileName = "escritura.pdf", FileType = "application/pdf", UnitId = unit.UnitId };
        // Only the first unit gets an owner, while the tenant is set on both units, so the second
        // unit has a tenant without an owner.
        app.Db(db => { db.UnitDocs.Add(doc); db.Units.Find(unit.UnitId).UserId = owner.UserId; db.Users.Find(tenant.UserId).LastName = "Inquilino";
            db.Units.Find(unit.UnitId).Tenant = db.Units.Find(units[1].UnitId).Tenant = tenant.UserId; return db.SaveChanges(); });
        var (admin, _) = await app.SignIn(AccountRoleModel.Administrator);
        var (guard, _) = await app.SignIn(AccountRoleModel.SecurityGuard);
        var id = new UnitLookupModel { UnitId = unit.UnitId.ToString() };

        // An administrator gets the unit with its document list; the document's bytes come
        // separately from GetUnitDocById, called here without a token.
        var got = await Units<UnitLookupModel, UnitRequest>("GetUnitById", id, admin);
        Assert.Equal((unit.UnitNumber, UnitStatusModel.Ussold, owner.UserId.ToString()), (got.UnitNumber, got.UnitStatus, got.UserId));
        Assert.Equal([(doc.UnitDocId.ToString(), "escritura.pdf")], got.UnitDocs.Select(d => (d.UnitDocId, d.FileName)));
        var file = await Units<UnitDocLookUpModel, UnitDocModel>("GetUnitDocById", new() { UnitDocId = doc.UnitDocId.ToString() });
        Assert.Equal(("010203", "application/pdf"), (Convert.ToHexString(file.File.ToByteArray()), file.FileType));
        // An unknown unit id answers with 404 in Error rather than throwing.
        Assert.Equal(404, (await Units<UnitLookupModel, UnitRequest>("GetUnitById", new() { UnitId = Guid.NewGuid().ToString() }, admin)).Error.Code);

        // A security guard may read the contacts: owner and tenant come back as user records
        // carrying last name and phone number.
        var contacts = await Units<UnitLookupModel, OwnerTenantIfo>("GetOwnerAndTententUnitById", id, guard);
        Assert.Equal((owner.LastName, owner.PhoneNumber, "Inquilino"), (contacts.Owner.LastName, contacts.Owner.PhoneNumber, contacts.Tenant?.LastName));
        // With no owner the call still succeeds: Owner is null and no Error is set, while the
        // tenant is filled in.
        var ownerless = await Units<UnitLookupModel, OwnerTenantIfo>("GetOwnerAndTententUnitById", new() { UnitId = units[1].UnitId.ToString() }, guard);
        Assert.Equal((null, null, "Inquilino"), (ownerless.Error, ownerless.Owner, ownerless.Tenant?.LastName));
        // The same guard token is refused by GetUnitById with PermissionDenied.
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() =>
            Units<UnitLookupModel, UnitRequest>("GetUnitById", id, guard))).StatusCode);
    }

    [Fact]
    public async Task DeleteUnitRemovesOneUnitWithItsDocsAndDeleteAllUnitABuildingsUnits()
    {
        // Three units in one building and one in another show that the bulk delete touches only
        // the building it names.
        var (_, building, units) = Place(true, UnitStatusModel.Usavailable, UnitStatusModel.Usavailable, UnitStatusModel.Usavailable);
        var (_, other, kept) = Place(true, UnitStatusModel.Usavailable);
        var loose = new Unit { UnitId = Guid.NewGuid(), UnitPrefix = "Z", UnitFloorNumber = "1", UnitNumber = "101", DateCreated = DateTime.Now }; // in no building
        // A document on the first unit lets the test check that DeleteUnit removes the unit's
        // documents with it.
        app.Db(db => { db.Units.Add(loose); db.UnitDocs.Add(new UnitDoc { UnitDocId = Guid.NewGuid(), File = [1], FileName = "a", FileType = "b", UnitId = units[0].UnitId }); return db.SaveChanges(); });
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);

        Assert.True((await Units<UnitLookupModel, UnitResponse>("DeleteUnit", new() { UnitId = units[0].UnitId.ToString() }, admin)).IsOk);
        // After the delete no document remains for the unit and two units stay in the building;
        // deleting it again answers 404.
        Assert.Equal((0, 2), app.Db(db => (db.UnitDocs.Count(d => d.UnitId == units[0].UnitId), db.Units.Count(u => u.BuildingId == building.BuildingId))));
        Assert.Equal(404, (await Units<UnitLookupModel, UnitResponse>("DeleteUnit", new() { UnitId = units[0].UnitId.ToString() }, admin)).Error.Code);

        // DeleteAllUnit empties the building and clears its IsUnitCreated flag, and the other
        // building's single unit remains.
        Assert.True((await Units<UnitListLookupModel, UnitResponse>("DeleteAllUnit", new() { BuildingId = building.BuildingId.ToString() }, admin)).IsOk);
        Assert.Equal((0, false, 1), app.Db(db => (db.Units.Count(u => u.BuildingId == building.BuildingId), db.Buildings.Find(building.BuildingId).IsUnitCreated,
            db.Units.Count(u => u.BuildingId == other.BuildingId))));
        // A building id that names no building lists and deletes nothing.
        var unknown = new UnitListLookupModel { BuildingId = Guid.NewGuid().ToString() };
        Assert.Equal("Registro no encontrado", (await Units<UnitListLookupModel, UnitsList>("GetUnitListById", unknown)).Error.Message);
        Assert.Equal(404, (await Units<UnitListLookupModel, UnitResponse>("DeleteAllUnit", unknown, admin)).Error.Code);
        // The unit in no building survives both bulk deletes.
        Assert.True(app.Db(db => db.Units.Any(u => u.UnitId == loose.UnitId)));
    }
}
