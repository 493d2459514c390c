/*
 * Integration tests for the residence and building gRPC services, run against the shared fixture.
 * The helpers Res and Bld bind each service's name. NewBuilding and NewResidence create rows
 * through the RPCs under names with a random suffix, then read the ids back from the database by
 * those names. The tests check the rows a residence insert creates around it, such as parking
 * spaces, resident parking, facility links, documents, the management link and the building
 * assignment. They also check that partial updates keep the fields they omit, and that a delete
 * removes what hangs on the residence. Later checks reuse ids created earlier in the same test.
 */
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.GrpcService.Protos;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class ResidenceTests(AppFixture app)
{
    /// <summary>
    /// The token is optional: some reads below are called without one, and a delete without one is
    /// refused as Unauthenticated.
    /// </summary>
    Task<TResp> Res<TReq, TResp>(string method, TReq req, string token = null) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("residence.RpcResidence", method, req, token);
    Task<TResp> Bld<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("building.RpcBuilding", method, req, token);

    async Task<Guid> NewBuilding(string token)
    {
        // Format "N" gives 32 hex digits without dashes. The range [..8] keeps the first 8, which
        // gives a name such as "Torre 3f2a9c1b".
        var name = "Torre " + Guid.NewGuid().ToString("N")[..8];
        // Three floors with four units per floor. A later test relies on UnitPerFloor staying 4
        // after updates that omit it.
        var r = await Bld<BuildingRequest, BuildingResponse>("InsertBuilding", new() { BuildingName = name, BuildingPrefix = "T", TotalFloor = 3, UnitPerFloor = 4, Status = StatusModel.Active }, token);
        Assert.True(r.IsOk, r.Error?.Message);
        return app.Db(db => db.Buildings.Single(b => b.BuildingName == name).BuildingId);
    }

    /// <summary>
    /// visitorParking becomes the number of visitor spaces. residentParking is sent in the
    /// Residencecount field and becomes the number of resident spaces.
    /// </summary>
    async Task<Guid> NewResidence(string token, int visitorParking, int residentParking, params Guid[] buildings)
    {
        var req = new ResidenceRequest { ResidenceName = "Condominio " + Guid.NewGuid().ToString("N")[..8], State = "7", City = "Santiago", // ManagementId left out
            Status = StatusModel.Active, VisitorParking = visitorParking, Residencecount = residentParking };
        // Each building id goes in as its own ResBuilding, which assigns that building to the new
        // residence.
        req.ResBuilding.AddRange(buildings.Select(b => new ResBuilding { BuildingId = b.ToString() }));
        var r = await Res<ResidenceRequest, ResidenceResponse>("InsertResidence", req, token);
        Assert.True(r.IsOk, r.Error?.Message);
        return app.Db(db => db.Residences.Single(x => x.ResidenceName == req.ResidenceName).ResidenceId);
    }

    [Fact]
    public async Task AResidenceIsCreatedWithItsDocumentsManagementFacilitiesBuildingsAndParking()
    {
        var (token, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (b1, b2) = (await NewBuilding(token), await NewBuilding(token));
        // Empty strings fill the text columns the management row needs. The row is inserted
        // directly so that the residence insert can link to it.
        var management = new Management { ManagementId = Guid.NewGuid(), Name = "Admin Sur", EmailAddress = "", Address1 = "", City = "", Country = "" };
        var facility = new Facility { FacilityId = Guid.NewGuid(), Name = "Piscina " + Guid.NewGuid(), Description = "" };
        app.Db(db => { db.Managements.Add(management); db.Facilitys.Add(facility); return db.SaveChanges(); });
        // State is sent as the text "13" and is read back from the entity as the number 13.
        var req = new ResidenceRequest { ResidenceName = "Los Robles " + Guid.NewGuid().ToString("N")[..6], State = "13", ManagementId = management.ManagementId.ToString(),
            ResidenceType = ResidenceTypeModel.Rtnull, Status = StatusModel.Active, VisitorParking = 2, Residencecount = 3 };
        req.ResBuilding.Add(new[] { new ResBuilding { BuildingId = b1.ToString() }, new ResBuilding { BuildingId = b2.ToString() } });
        req.ResFacility.Add(new ResFacility { FacilityId = facility.FacilityId.ToString() });
        req.ResidenceDocs.Add(new ResidenceDocModel { File = ByteString.CopyFromUtf8("plano"), FileName = "plano.pdf", FileType = "application/pdf" });

        var r = await Res<ResidenceRequest, ResidenceResponse>("InsertResidence", req, token);
        Assert.True(r.IsOk, r.Error?.Message);
        var id = app.Db(db => db.Residences.Single(x => x.ResidenceName == req.ResidenceName).ResidenceId);
        // Traced for this request: 2 visitor spaces and 3 resident spaces, all 3 with UnitId
        // Guid.Empty (not yet assigned to a unit), one facility link, one document, and the
        // management row now pointing at the new residence.
        Assert.Equal((13, StatusModel.Active, 2, 3, 1, 1, "plano.pdf", management.ManagementId), app.Db(db => (db.Residences.Find(id).State, db.Residences.Find(id).Status,
            db.Parkings.Count(p => p.ResidenceId == id), db.UnitParkings.Count(p => p.ResidenceId == id && p.UnitId == Guid.Empty),
            db.ResidenceFacilities.Count(f => f.ResidenceId == id && f.FacilityId == facility.FacilityId), db.ResidenceDocs.Count(d => d.Residence.ResidenceId == id),
            db.ResidenceDocs.Single(d => d.Residence.ResidenceId == id).FileName, db.Managements.Single(m => m.ResidenceId == id).ManagementId)));
        // Both buildings are now assigned to the new residence.
        Assert.Equal(2, app.Db(db => db.Buildings.Count(b => b.ResidenceId == id && (b.BuildingId == b1 || b.BuildingId == b2))));

        var dup = await Res<ResidenceRequest, ResidenceResponse>("InsertResidence", new() { ResidenceName = req.ResidenceName }, token);
        // A repeated name is refused with 409 and a message, even when the request carries nothing
        // else.
        Assert.Equal((false, "Ese nombre ya existe.", 409), (dup.IsOk, dup.Error.Message, dup.Error.Code));
    }

    [Fact]
    public async Task AResidenceIsEditedViewedListedItsDocumentDownloadedAndItIsDeletedWithWhatHangsOnIt()
    {
        var (token, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var building = await NewBuilding(token);
        // A residence with no parking, holding one building.
        var id = await NewResidence(token, 0, 0, building);
        var management = new Management { ManagementId = Guid.NewGuid(), Name = "Admin Norte", EmailAddress = "", Address1 = "", City = "", Country = "" };
        var facility = new Facility { FacilityId = Guid.NewGuid(), Name = "Quincho " + Guid.NewGuid(), Description = "" };
        app.Db(db => { db.Managements.Add(management); db.Facilitys.Add(facility); return db.SaveChanges(); });

        var upd = new ResidenceRequest { ResidenceId = id.ToString(), ResidenceName = "Editado " + id.ToString("N")[..8], City = "Valparaíso", State = "5", ZipCode = 2340000,
            Description = "Frente al mar", ManagementId = management.ManagementId.ToString() };
        upd.ResBuilding.Add(new ResBuilding { BuildingId = building.ToString() });
        upd.ResFacility.Add(new ResFacility { FacilityId = facility.FacilityId.ToString() });
        upd.ResidenceDocs.Add(new ResidenceDocModel { File = ByteString.CopyFromUtf8("reglamento"), FileName = "reglamento.pdf", FileType = "application/pdf" });
        var u = await Res<ResidenceRequest, ResidenceResponse>("UpdateResidence", upd, token);
        Assert.True(u.IsOk, u.Error?.Message);

        var lookup = new ResidenceLookupModel { ResidenceId = id.ToString() };
        // Called without a token. The reply joins in the management name.
        var got = await Res<ResidenceLookupModel, ResidenceRequest>("GetResidenceById", lookup);
        // Status was not sent in the update, yet it is still Active.
        Assert.Equal((upd.ResidenceName, "Valparaíso", "5", 2340000, "Frente al mar", StatusModel.Active, "Admin Norte"),
            (got.ResidenceName, got.City, got.State, got.ZipCode, got.Description, got.Status, got.ManagementName));
        Assert.Equal([building.ToString()], got.ResBuilding.Select(b => b.BuildingId));
        var doc = Assert.Single(got.ResidenceDocs);
        Assert.Equal("reglamento.pdf", doc.FileName);
        // An edit with only the zip code keeps what it leaves out.
        Assert.True((await Res<ResidenceRequest, ResidenceResponse>("UpdateResidence", new() { ResidenceId = id.ToString(), ZipCode = 2340001 }, token)).IsOk);
        got = await Res<ResidenceLookupModel, ResidenceRequest>("GetResidenceById", lookup);
        Assert.Equal((upd.ResidenceName, "Valparaíso", "5", 2340001, "Admin Norte", building.ToString(), facility.FacilityId.ToString()),
            (got.ResidenceName, got.City, got.State, got.ZipCode, got.ManagementName, got.ResBuilding.Single().BuildingId, got.ResFacility.Single().FacilityId));

        // This row has no name or other text. Listing all residences must still succeed with it
        // present.
        app.Db(db => { db.Residences.Add(new Residence { ResidenceId = Guid.NewGuid() }); return db.SaveChanges(); }); // stored without its text columns
        var all = await Res<Empty, ResidencesList>("GetAllResidences", new());
        Assert.Null(all.Error);
        // State is returned as the text "5".
        Assert.Equal("5", all.Items.Single(x => x.ResidenceId == id.ToString()).State);
        var file = await Res<ResidenceDocLookUpModel, ResidenceDocModel>("GetResidenceDocById", new() { ResidenceDocId = doc.ResidenceDocId });
        // Downloading the document by id returns the stored bytes and file type.
        Assert.Equal(("reglamento", "application/pdf"), (file.File.ToStringUtf8(), file.FileType));

        // Without a token, the delete is refused with an Unauthenticated RpcException.
        Assert.Equal(StatusCode.Unauthenticated, (await Assert.ThrowsAsync<RpcException>(() => Res<ResidenceLookupModel, ResidenceResponse>("DeleteResidence", lookup))).StatusCode);
        var del = await Res<ResidenceLookupModel, ResidenceResponse>("DeleteResidence", lookup, token);
        Assert.True(del.IsOk, del.Error?.Message);
        // After the delete, the residence, its assigned building, its management and its document
        // are all gone.
        Assert.Equal((false, false, false, false), app.Db(db => (db.Residences.Any(x => x.ResidenceId == id), db.Buildings.Any(b => b.BuildingId == building),
            db.Managements.Any(m => m.ManagementId == management.ManagementId), db.ResidenceDocs.Any(d => d.ResidenceDocId == Guid.Parse(doc.ResidenceDocId)))));

        var missing = await Res<ResidenceLookupModel, ResidenceRequest>("GetResidenceById", lookup);
        Assert.Equal(404, missing.Error.Code);
        // An update of the deleted residence reports this message in the reply rather than a 404.
        Assert.Equal("Error actualizando residencia.", (await Res<ResidenceRequest, ResidenceResponse>("UpdateResidence", upd, token)).Error.Message);
        Assert.Equal(404, (await Res<ResidenceLookupModel, ResidenceResponse>("DeleteResidence", lookup, token)).Error.Code);
        // The document lookup also reports 404 once the residence is deleted.
        Assert.Equal(404, (await Res<ResidenceDocLookUpModel, ResidenceDocModel>("GetResidenceDocById", new() { ResidenceDocId = doc.ResidenceDocId })).Error.Code);
    }

    [Fact]
    public async Task ParkingListsShowFreeVisitorSpacesFreeResidentSpacesAndResidentSpacesWithTheirUnit()
    {
        var (token, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var building = await NewBuilding(token);
        // Traced: 3 visitor spaces and 2 resident spaces, numbered from 1.
        var id = await NewResidence(token, 3, 2, building);
        var unit = new Unit { UnitId = Guid.NewGuid(), BuildingId = building, UnitPrefix = "T", UnitFloorNumber = "2", UnitNumber = "204" };
        app.Db(db =>
        {
            db.Units.Add(unit);
            // Visitor space 2 is marked taken by giving it a visitor id.
            db.Parkings.Single(p => p.ResidenceId == id && p.ParkingNumber == 2).VisitorId = Guid.NewGuid();
            // Resident space 1 is assigned to the unit.
            db.UnitParkings.Single(p => p.ResidenceId == id && p.ParkingNumber == 1).UnitId = unit.UnitId;
            return db.SaveChanges();
        });
        var (guard, _) = await app.SignIn(AccountRoleModel.SecurityGuard, id);
        var lookup = new ResidenceLookupModel { ResidenceId = id.ToString() };

        var visitor = await Res<ResidenceLookupModel, ResidencesParkingList>("GetResidenceAvailableParkingListById", lookup, guard);
        // Only the free visitor spaces, 1 and 3, are listed, each named after its number.
        Assert.Equal(["Parqueadero de Visita 1", "Parqueadero de Visita 3"], visitor.Items.Select(p => p.ParkingName));
        var free = await Res<ResidenceLookupModel, ResidencesParkingList>("GetResidenceAvailableParkingListForuserById", lookup, guard);
        // Only the resident space without a unit is listed.
        Assert.Equal(["Parqueadero de Residencia 2"], free.Items.Select(p => p.ParkingName));
        var all = await Res<ResidenceLookupModel, ResidencesParkingList>("GetResidenceAllParkingListById", lookup, guard);
        // All resident spaces are listed. A taken space shows its unit's prefix, floor and number
        // joined by spaces in the VisitorId field, and a free one shows an empty string.
        Assert.Equal([("Parqueadero de Residencia 1", "T 2 204"), ("Parqueadero de Residencia 2", "")], all.Items.Select(p => (p.ParkingName, p.VisitorId)));

        var none = new ResidenceLookupModel { ResidenceId = Guid.NewGuid().ToString() };
        foreach (var m in new[] { "GetResidenceAvailableParkingListById", "GetResidenceAvailableParkingListForuserById", "GetResidenceAllParkingListById" })
            Assert.Equal("Registro no encontrado", (await Res<ResidenceLookupModel, ResidencesParkingList>(m, none, guard)).Error.Message);
    }

    [Fact]
    public async Task BuildingsAreCreatedEditedViewedListedWithTheirResidenceAndDeleted()
    {
        var (token, _) = await app.SignIn(AccountRoleModel.Administrator);
        var id = await NewBuilding(token);
        var name = app.Db(db => db.Buildings.Find(id).BuildingName);
        var dup = await Bld<BuildingRequest, BuildingResponse>("InsertBuilding", new() { BuildingName = name }, token);
        // A repeated building name is refused with 409 and a message.
        Assert.Equal((false, "Ya existe un edifico con ese nombre.", 409), (dup.IsOk, dup.Error.Message, dup.Error.Code));

        var upd = await Bld<BuildingRequest, BuildingResponse>("UpdateBuilding", new() { BuildingId = id.ToString(), BuildingName = name + " B", BuildingPrefix = "U", TotalFloor = 9, Description = "Nueva" }, token);
        Assert.True(upd.IsOk, upd.Error?.Message);
        var lookup = new BuildingLookupModel { BuildingId = id.ToString() };
        var got = await Bld<BuildingLookupModel, BuildingRequest>("GetBuildingById", lookup, token);
        // UnitPerFloor and Status were not sent in the update and keep their earlier values, 4 and
        // Active.
        Assert.Equal((name + " B", "U", 9, 4, "Nueva", StatusModel.Active), (got.BuildingName, got.BuildingPrefix, got.TotalFloor, got.UnitPerFloor, got.Description, got.Status));
        // An update with only TotalFloor keeps the new name and prefix.
        Assert.True((await Bld<BuildingRequest, BuildingResponse>("UpdateBuilding", new() { BuildingId = id.ToString(), TotalFloor = 10 }, token)).IsOk);
        got = await Bld<BuildingLookupModel, BuildingRequest>("GetBuildingById", lookup, token);
        Assert.Equal((name + " B", "U", 10), (got.BuildingName, got.BuildingPrefix, got.TotalFloor));

        var residence = await NewResidence(token, 0, 0, id);
        // This row has no name or prefix. Listing all buildings must still succeed with it
        // present.
        app.Db(db => { db.Buildings.Add(new Building { BuildingId = Guid.NewGuid() }); return db.SaveChanges(); }); // stored without name and prefix
        var listed = (await Bld<Empty, BuildingsList>("GetAllBuildings", new(), token)).Items.Single(b => b.BuildingId == id.ToString());
        // The listed building carries the residence it was assigned to.
        Assert.Equal(residence.ToString(), listed.Residence.ResidenceId);

        Assert.True((await Bld<BuildingLookupModel, BuildingResponse>("DeleteBuilding", lookup, token)).IsOk);
        Assert.False(app.Db(db => db.Buildings.Any(b => b.BuildingId == id)));
        // A second delete reports the not-found message in the reply.
        Assert.Equal("Registro no encontrado. Id de solicitud inválido.", (await Bld<BuildingLookupModel, BuildingResponse>("DeleteBuilding", lookup, token)).Error.Message);
        Assert.Equal(404, (await Bld<BuildingLookupModel, BuildingRequest>("GetBuildingById", lookup, token)).Error.Code);
        Assert.Equal("Error actualizando edificio.", (await Bld<BuildingRequest, BuildingResponse>("UpdateBuilding", new() { BuildingId = id.ToString() }, token)).Error.Message);

        var (user, _) = await app.SignIn(AccountRoleModel.User);
        // A plain user is refused with a PermissionDenied RpcException, even for an id that no
        // longer exists.
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => Bld<BuildingLookupModel, BuildingResponse>("DeleteBuilding", lookup, user))).StatusCode);
    }
}
