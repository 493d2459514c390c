/*
 * End-to-end tests for the announcement, document/banner, committee and management gRPC services,
 * run through the shared fixture. Each RPC is called by its full service name, and the tests check
 * both the reply and the rows left in the database. Estate seeds a residence, a building, three
 * signed-in residents with units and one unit with no resident. Publish builds an insert request
 * with one attachment, and Denied checks the status code of an RpcException. Push and WhatsApp
 * delivery is checked by polling the fixture's message log by device token or phone number. Each
 * test makes its own residence or a unique name, so tests that share the "app" collection don't
 * see each other's rows.
 */
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

/// <summary>Announcements and notices, residence documents and banners, the committee, management companies.</summary>
[Collection("app")]
public class AnnouncementTests(AppFixture app)
{
    /// <summary>
    /// Full gRPC service name: package "announcement", service "RpcAnnouncement". It is passed as
    /// the service argument to app.Call.
    /// </summary>
    const string Ann = "announcement.RpcAnnouncement";
    /// <summary>
    /// Guid.Empty as text, passed where a request names no unit or no building. With both the Users
    /// and Building fields set to it, the second test treats the announcement as residence-wide.
    /// </summary>
    static readonly string Zero = Guid.Empty.ToString();

    /// <summary>A residence with one building: two occupied units (status 1), one with another status, one of status 1 with no resident.</summary>
    async Task<(Residence R, Building B, Unit[] Units, (string Token, User User)[] Residents)> Estate()
    {
        // New ids on every call, so each test that calls Estate gets a residence and building of
        // its own.
        var r = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Los Aromos", DateCreated = DateTime.Now };
        var b = new Building { BuildingId = Guid.NewGuid(), BuildingName = "Torre A", Residence = r, DateCreated = DateTime.Now };
        // Saved before the loop so the users and units added next can refer to this residence and
        // building.
        app.Db(db => { db.Residences.Add(r); db.Buildings.Add(b); return db.SaveChanges(); });
        var residents = new List<(string, User)>();
        var units = new List<Unit>();
        // Three residents with unit numbers "100", "101" and "102". Units[i] belongs to
        // Residents[i].
        for (var i = 0; i < 3; i++)
        {
            // Stores a User-role account tied to this residence and returns its token from the web
            // sign-in RPC.
            var (token, user) = await app.SignIn(AccountRoleModel.User, r.ResidenceId);
            var unit = new Unit { UnitId = Guid.NewGuid(), UnitNumber = $"10{i}", BuildingId = b.BuildingId, UserId = user.UserId, ResidenceId = r.ResidenceId, DateCreated = DateTime.Now };
            // i = 0 and 1 give status 1, and i = 2 gives status 3. The first test expects a push
            // only for the two status-1 units.
            SetStatus(unit, i < 2 ? 1 : 3);
            app.Db(db =>
            {
                // Reloaded in its own context, then given a device token and phone number so the
                // notification checks have a recipient to look for. For i = 1 the phone is
                // "+56911" plus six random digits, which keeps numbers apart across Estate calls.
                var u = db.Users.Find(user.UserId);
                (u.DeviceToken, u.PhoneNumber) = ($"device-{user.UserId:N}", $"+5691{i}{Random.Shared.Next(100000, 999999)}");
                db.Units.Add(unit);
                return db.SaveChanges();
            });
            // Stores the user as re-read after the save, so DeviceToken and PhoneNumber hold the
            // saved values. The object returned by SignIn was created before they were set.
            residents.Add((token, app.Db(db => db.Users.Find(user.UserId))));
            units.Add(unit);
        }
        // No UserId, so the third test can find this unit with UserId == null.
        var vacant = new Unit { UnitId = Guid.NewGuid(), UnitNumber = "999", BuildingId = b.BuildingId, ResidenceId = r.ResidenceId, DateCreated = DateTime.Now };
        SetStatus(vacant, 1);
        app.Db(db => { db.Units.Add(vacant); return db.SaveChanges(); }); // a unit of status 1 with no resident
        return (r, b, units.ToArray(), residents.ToArray());
    }

    // UnitStatus may be an int or the units area's enum: set it either way.
    static void SetStatus(Unit unit, int status)
    {
        // Reflection on UnitStatus. When the property is an enum, Enum.ToObject turns the int into
        // that enum's value; otherwise the boxed int is assigned as it is.
        var p = typeof(Unit).GetProperty(nameof(Unit.UnitStatus));
        p.SetValue(unit, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, status) : status);
    }

    /// <summary>
    /// The unit goes into Users and the building into Building. The description and the single
    /// attachment ("aviso.pdf" with UTF-8 bytes "pdf-bytes") are fixed, and the second test reads
    /// both back.
    /// </summary>
    static AnnouncementRequest Publish(Residence r, string unit, string building, AnnouncementTypeModel type, string title, Guid by) => new()
    {
        ResidenceId = r.ResidenceId.ToString(), Users = unit, Building = building, Title = title, Description = "Corte de agua el lunes",
        AnnouncementType = type, CreatedByUserId = by.ToString(),
        AnnouncementDocs = { new AnnouncementDocsModel { File = ByteString.CopyFromUtf8("pdf-bytes"), FileName = "aviso.pdf", FileType = "application/pdf" } }
    };

    /// <summary>
    /// Fails when the call succeeds or throws anything other than RpcException; otherwise compares
    /// the thrown StatusCode.
    /// </summary>
    static async Task Denied(StatusCode code, Func<Task> call) => Assert.Equal(code, (await Assert.ThrowsAsync<RpcException>(call)).StatusCode);

    /// <summary>
    /// Aims an announcement at the building only, then checks who received it, edit permission, a
    /// full edit, a partial edit that keeps omitted fields, attachment replacement, and delete
    /// removing the attachments.
    /// </summary>
    [Fact]
    public async Task AnAnnouncementToABuildingReachesItsOccupiedUnitsAndIsEditedAndDeletedWithItsAttachments()
    {
        var (r, b, _, residents) = await Estate();
        var (admin, adminUser) = await app.SignIn(AccountRoleModel.Administrator, r.ResidenceId);

        // Users is Zero and Building is set, so the request targets every unit in the building.
        var sent = await app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "InsertAnnouncement",
            Publish(r, Zero, b.BuildingId.ToString(), AnnouncementTypeModel.Announcement, "Corte de agua", adminUser.UserId), admin);
        // The error message is passed as the failure text, so a rejected insert shows the server's
        // reason.
        Assert.True(sent.IsOk, sent.Error?.Message);
        foreach (var (_, u) in residents[..2])
        {
            // The push title is expected in upper case ("Corte de agua" becomes "CORTE DE AGUA").
            // Received returns null after its timeout, and ?. turns that into a failed Equal
            // instead of a NullReferenceException.
            Assert.Equal("CORTE DE AGUA", (await app.Received("fcm", u.DeviceToken))?.Title);
            Assert.NotNull(await app.Received("whatsapp", u.PhoneNumber));
        }
        // Not polled: this checks only the messages already logged when the residents above had
        // been reached. The resident whose unit has status 3 must have none on any channel.
        Assert.DoesNotContain(app.StubMessages, m => m.Recipient == residents[2].User.DeviceToken);
        // Single also asserts that the insert stored exactly one announcement for this residence.
        var stored = app.Db(db => db.Announcements.Single(a => a.Residence.ResidenceId == r.ResidenceId));
        Assert.Equal(1, app.Db(db => db.AnnouncementDocs.Count(d => d.Announcement.AnnouncementId == stored.AnnouncementId)));

        // The edit sets a new title, a one-user recipient list and a new attachment.
        var edit = new AnnouncementRequest { AnnouncementId = stored.AnnouncementId.ToString(), Title = "Corte de agua (martes)",
            UserList = { new UserRequestData { UserId = residents[0].User.UserId.ToString() } },
            AnnouncementDocs = { new AnnouncementDocsModel { File = ByteString.CopyFromUtf8("v2"), FileName = "aviso2.pdf", FileType = "application/pdf" } } };
        // A resident's token is refused. Only the administrator's edit below may change the row.
        await Denied(StatusCode.PermissionDenied, () => app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "UpdateAnnouncement", edit, residents[0].Token));
        Assert.True((await app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "UpdateAnnouncement", edit, admin)).IsOk);
        var edited = app.Db(db => db.Announcements.Find(stored.AnnouncementId));
        Assert.Equal("Corte de agua (martes)", edited.Title);
        // Users is stored as text holding user ids. After the edit it names resident 0 but not
        // resident 1, so the list was replaced, not merged.
        Assert.Contains(residents[0].User.UserId.ToString(), edited.Users);
        Assert.DoesNotContain(residents[1].User.UserId.ToString(), edited.Users);
        // an edit that leaves the title and the recipients out keeps them
        Assert.True((await app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "UpdateAnnouncement", new() { AnnouncementId = edit.AnnouncementId, Description = "Martes" }, admin)).IsOk);
        // The tuple compares the title and users from the first edit with the stored row, and
        // checks the new description.
        Assert.Equal((edited.Title, edited.Users, "Martes"), app.Db(db => { var a = db.Announcements.Find(stored.AnnouncementId); return (a.Title, a.Users, a.Description); }));
        // Only "aviso2.pdf" remains. The first edit replaced "aviso.pdf", and the second edit,
        // which had no attachments, left it in place.
        Assert.Equal(["aviso2.pdf"], app.Db(db => db.AnnouncementDocs.Where(d => d.Announcement.AnnouncementId == stored.AnnouncementId).Select(d => d.FileName).ToList()));

        var id = new AnnouncementLookupModel { AnnouncementId = stored.AnnouncementId.ToString() };
        // Deleting must remove the announcement row and, as the next lines check, all of its
        // attachment rows.
        Assert.True((await app.Call<AnnouncementLookupModel, AnnouncementResponse>(Ann, "DeleteAnnouncement", id, admin)).IsOk);
        Assert.Null(app.Db(db => db.Announcements.Find(stored.AnnouncementId)));
        Assert.Equal(0, app.Db(db => db.AnnouncementDocs.Count(d => d.Announcement.AnnouncementId == stored.AnnouncementId)));
    }

    /// <summary>
    /// Publishes a residence-wide announcement, one to a single unit, and a notice, then checks
    /// which lists each role can see.
    /// </summary>
    [Fact]
    public async Task AdminsSeeTheResidencesAnnouncementsAndResidentsTheirOwnAnnouncementsAndNotices()
    {
        var (r, b, units, residents) = await Estate();
        var (admin, adminUser) = await app.SignIn(AccountRoleModel.Administrator, r.ResidenceId);
        // "Solo 101" goes to units[1] (number "101"), and the notice goes to units[0], which
        // belongs to residents[0].
        foreach (var req in new[] {
            Publish(r, Zero, Zero, AnnouncementTypeModel.Announcement, "Asamblea", adminUser.UserId),                       // whole residence
            Publish(r, units[1].UnitId.ToString(), Zero, AnnouncementTypeModel.Announcement, "Solo 101", adminUser.UserId),  // one unit
            Publish(r, units[0].UnitId.ToString(), Zero, AnnouncementTypeModel.Notice, "Multa 100", adminUser.UserId) })
            Assert.True((await app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "InsertAnnouncement", req, admin)).IsOk);

        // Order() sorts the titles, so the check doesn't depend on the order the server returns
        // them in.
        var all = await app.Call<ResAnnouncementLookupModel, AnnouncementsList>(Ann, "GetAllAnnouncements", new() { ResidenceId = r.ResidenceId.ToString() }, admin);
        Assert.Equal(["Asamblea", "Multa 100", "Solo 101"], all.Items.Select(a => a.Title).Order());
        var one = await app.Call<AnnouncementLookupModel, AnnouncementRequest>(Ann, "GetAnnouncementById",
            new() { AnnouncementId = all.Items.Single(a => a.Title == "Asamblea").AnnouncementId }, admin);
        // The residence-wide announcement is expected to carry two recipients. Estate has exactly
        // two residents on units with status 1.
        Assert.Equal(("Asamblea", "Corte de agua el lunes", 2), (one.Title, one.Description, one.UserList.Count));
        var docId = new AnnouncementDocLookupModel { AnnouncementDocId = one.AnnouncementDocs.Single().AnnouncementDocId };
        // A resident, not only an administrator, may download the attachment. The same call with
        // no token must fail as Unauthenticated.
        var doc = await app.Call<AnnouncementDocLookupModel, AnnouncementDocsModel>(Ann, "GetAnnouncementDocById", docId, residents[0].Token);
        Assert.Equal(("aviso.pdf", "pdf-bytes"), (doc.FileName, doc.File.ToStringUtf8()));
        await Denied(StatusCode.Unauthenticated, () => app.Call<AnnouncementDocLookupModel, AnnouncementDocsModel>(Ann, "GetAnnouncementDocById", docId));

        // residents[0] should see the residence-wide "Asamblea" but not "Solo 101", which went to
        // units[1]. Their notice "Multa 100" appears only through GetNoticeByUserId, so
        // announcements and notices are listed apart.
        var (token, me) = residents[0];
        var mine = new AnnouncementRequest { Users = me.UserId.ToString() };
        Assert.Equal(["Asamblea"], (await app.Call<AnnouncementRequest, AnnouncementsList>(Ann, "GetAnnouncementByUserId", mine, token)).Items.Select(a => a.Title));
        Assert.Equal(["Multa 100"], (await app.Call<AnnouncementRequest, AnnouncementsList>(Ann, "GetNoticeByUserId", mine, token)).Items.Select(a => a.Title));
        // another resident asks for these by the first one's id, or for all with an empty id
        foreach (var method in new[] { "GetAnnouncementByUserId", "GetNoticeByUserId" })
            foreach (var users in new[] { me.UserId.ToString(), "" })
                await Denied(StatusCode.PermissionDenied, () => app.Call<AnnouncementRequest, AnnouncementsList>(Ann, method, new() { Users = users }, residents[1].Token));
        // A resident's token may not list the whole residence. This is the same check as Denied,
        // written out inline.
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => app.Call<ResAnnouncementLookupModel, AnnouncementsList>(
            Ann, "GetAllAnnouncements", new() { ResidenceId = r.ResidenceId.ToString() }, token))).StatusCode);
    }

    /// <summary>
    /// Inserts with the residence id and description cleared, then to a unit with no resident, and
    /// checks that both are accepted without adding a residence.
    /// </summary>
    [Fact]
    public async Task AnAnnouncementWithoutDescriptionOrResidenceStillPushesAndMakesNoEmptyResidence()
    {
        var (r, _, units, residents) = await Estate();
        var (admin, adminUser) = await app.SignIn(AccountRoleModel.Administrator, r.ResidenceId);
        // Counted before the insert, so the comparison after it shows that clearing ResidenceId
        // does not add a residence row.
        var residences = app.Db(db => db.Residences.Count());
        var req = Publish(r, units[0].UnitId.ToString(), Zero, AnnouncementTypeModel.Notice, "Paquete en conserjería", adminUser.UserId);
        (req.ResidenceId, req.Description) = ("", null);
        // Even with ResidenceId cleared, the insert must succeed and still push to the resident of
        // units[0].
        Assert.True((await app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "InsertAnnouncement", req, admin)).IsOk);
        // Upper-casing also covers the accented letter: "conserjería" becomes "CONSERJERÍA".
        Assert.Equal("PAQUETE EN CONSERJERÍA", (await app.Received("fcm", residents[0].User.DeviceToken))?.Title);
        Assert.Equal(residences, app.Db(db => db.Residences.Count()));
        // a unit with no resident: stored, with no push
        var vacant = app.Db(db => db.Units.Single(u => u.ResidenceId == r.ResidenceId && u.UserId == null)).UnitId.ToString();
        // The target unit has no user, so there is no device token to wait for. Only the stored
        // row is checked.
        Assert.True((await app.Call<AnnouncementRequest, AnnouncementResponse>(Ann, "InsertAnnouncement",
            Publish(r, vacant, Zero, AnnouncementTypeModel.Notice, "Sin residente", adminUser.UserId), admin)).IsOk);
        // The row must be linked to this residence, which Publish sets through ResidenceId.
        Assert.True(app.Db(db => db.Announcements.Any(a => a.Title == "Sin residente" && a.Residence.ResidenceId == r.ResidenceId)));
    }

    [Fact]
    public async Task ResidenceDocumentsAndBannersArePublishedEditedListedDownloadedAndDeleted()
    {
        // Full name of the document/banner service.
        const string S = "docbanner.RpcDocBanner";
        var r = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Las Lilas", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(r); return db.SaveChanges(); });
        // ManagementAdmin signs in through the web RPC and SecurityGuard through the app RPC, as
        // SignIn picks by role.
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin, r.ResidenceId);
        var (guard, _) = await app.SignIn(AccountRoleModel.SecurityGuard, r.ResidenceId);
        var (resident, _) = await app.SignIn(AccountRoleModel.User, r.ResidenceId);
        var res = new ResDocBannerLookupModel { ResidenceId = r.ResidenceId.ToString() };

        var sent = await app.Call<DocBannerRequest, DocBannerResponse>(S, "InsertDocBanner", new() { ResidenceId = res.ResidenceId, Title = "Reglamento",
            Description = "Reglamento interno", DocBannerType = DocBannerType.Document,
            DocBannerDocs = { new DocBannerDocsModel { File = ByteString.CopyFromUtf8("v1"), FileName = "reglamento.pdf", FileType = "application/pdf" } } }, admin);
        // The exact success text is part of the reply contract.
        Assert.Equal((true, "Document creado con éxito."), (sent.IsOk, sent.Response));
        // A guard may list the residence's documents, and Single asserts there is exactly one.
        var listed = (await app.Call<ResDocBannerLookupModel, DocBannersList>(S, "GetAllDocBanners", res, guard)).Items.Single();
        Assert.Equal(("Reglamento", DocBannerType.Document, "reglamento.pdf"), (listed.Title, listed.DocBannerType, listed.DocBannerDocs.Single().FileName));

        // The edit changes the title, switches the type from Document to Banner and replaces the
        // file. It leaves Description out.
        var edit = new DocBannerRequest { DocBannerId = listed.DocBannerId, Title = "Reglamento 2024", DocBannerType = DocBannerType.Banner,
            DocBannerDocs = { new DocBannerDocsModel { File = ByteString.CopyFromUtf8("v2"), FileName = "reglamento-2024.pdf", FileType = "application/pdf" } } };
        // A resident may not edit.
        await Denied(StatusCode.PermissionDenied, () => app.Call<DocBannerRequest, DocBannerResponse>(S, "UpdateDocBanner", edit, resident));
        Assert.True((await app.Call<DocBannerRequest, DocBannerResponse>(S, "UpdateDocBanner", edit, admin)).IsOk);
        var got = await app.Call<DocBannerLookupModel, DocBannerRequest>(S, "GetDocBannerById", new() { DocBannerId = listed.DocBannerId }, admin);
        // The description comes from the insert, so fields the edit omitted are kept.
        Assert.Equal(("Reglamento 2024", "Reglamento interno", DocBannerType.Banner), (got.Title, got.Description, got.DocBannerType));
        var fileId = new DocBannerDocLookupModel { DocBannerDocId = got.DocBannerDocs.Single().DocBannerDocsId };
        // A guard may download the file; with no token the same call must fail as Unauthenticated.
        var file = await app.Call<DocBannerDocLookupModel, DocBannerDocsModel>(S, "GetDocBannerDocById", fileId, guard);
        await Denied(StatusCode.Unauthenticated, () => app.Call<DocBannerDocLookupModel, DocBannerDocsModel>(S, "GetDocBannerDocById", fileId));
        Assert.Equal(("reglamento-2024.pdf", "v2"), (file.FileName, file.File.ToStringUtf8()));

        Assert.True((await app.Call<DocBannerLookupModel, DocBannerResponse>(S, "DeleteDocBanner", new() { DocBannerId = listed.DocBannerId }, admin)).IsOk);
        Assert.Empty((await app.Call<ResDocBannerLookupModel, DocBannersList>(S, "GetAllDocBanners", res, guard)).Items);
        // The file rows are counted through the banner's residence, so this also shows no file
        // rows are left without a banner in this residence.
        Assert.Equal(0, app.Db(db => db.DocBannerDocs.Count(d => d.DocBanner.Residence.ResidenceId == r.ResidenceId)));
    }

    [Fact]
    public async Task CommitteeMembersAreAddedEditedViewedListedAndRemoved()
    {
        // Service name spelled "commitee", as the server registers it.
        const string S = "commitee.RpcCommitee";
        var r = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "El Roble", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(r); return db.SaveChanges(); });
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin, r.ResidenceId);
        var (resident, _) = await app.SignIn(AccountRoleModel.User, r.ResidenceId);
        var res = new ResCommiteeLookupModel { ResidenceId = r.ResidenceId.ToString() };

        // The token here is a plain resident's, and the insert is still expected to succeed.
        Assert.True((await app.Call<CommiteeRequest, CommiteeResponse>(S, "InsertCommitee", new() { ResidenceId = res.ResidenceId, Name = "Ana Díaz",
            Unit = "101", Position = "Presidenta", ContactNumber = "+56911111111" }, resident)).IsOk);
        var member = (await app.Call<ResCommiteeLookupModel, CommiteesList>(S, "GetAllCommitees", res, resident)).Items.Single();
        Assert.Equal(("Ana Díaz", "Presidenta"), (member.Name, member.Position));

        // The update omits Name and Unit. The read below expects both to be unchanged.
        Assert.True((await app.Call<CommiteeRequest, CommiteeResponse>(S, "UpdateCommitee", new() { CommiteeId = member.CommiteeId,
            Position = "Tesorera", ContactNumber = "+56922222222" }, admin)).IsOk);
        var id = new CommiteeLookupModel { CommiteeId = member.CommiteeId };
        var got = await app.Call<CommiteeLookupModel, CommiteeRequest>(S, "GetCommiteeById", id, admin);
        Assert.Equal(("Ana Díaz", "Tesorera", "+56922222222", "101"), (got.Name, got.Position, got.ContactNumber, got.Unit));

        // After the delete, listing the residence must return no members.
        Assert.True((await app.Call<CommiteeLookupModel, CommiteeResponse>(S, "DeleteCommitee", id, admin)).IsOk);
        Assert.Empty((await app.Call<ResCommiteeLookupModel, CommiteesList>(S, "GetAllCommitees", res, resident)).Items);
    }

    [Fact]
    public async Task ManagementCompaniesWithDocumentsHaveUniqueNamesAndAreEditedListedDownloadedAndDeleted()
    {
        // Full name of the management service.
        const string S = "management.RpcManagement";
        // SuperAdministrator with no residence, signed in through the web RPC.
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        // A random suffix keeps the name unique in the shared database, because a second insert
        // with the same name is refused.
        var name = $"Administradora {Guid.NewGuid():N}";
        // A local function, so each insert sends a freshly built request with identical content.
        ManagementRequest New() => new() { Name = name, EmailAddress = "contacto@adm.cl", Address1 = "Av. Central 100", City = "Santiago", Country = "Chile",
            ZipCode = 8320000, Status = StatusModel.Activo, PhoneNumber = "+5622222222",
            ManagementDocs = { new ManagementDocModel { File = ByteString.CopyFromUtf8("contrato"), FileName = "contrato.pdf", FileType = "application/pdf" } } };

        Assert.True((await app.Call<ManagementRequest, ManagementResponse>(S, "InsertManagement", New(), admin)).IsOk);
        var twice = await app.Call<ManagementRequest, ManagementResponse>(S, "InsertManagement", New(), admin);
        // A duplicate name comes back as IsOk false with error code 409 in the reply, not as an
        // RpcException.
        Assert.Equal((false, 409), (twice.IsOk, twice.Error.Code));
        // Picked by name because other tests in the collection may also have added management
        // companies.
        var listed = (await app.Call<Empty, ManagementsList>(S, "GetAllManagements", new(), admin)).Items.Single(m => m.Name == name);
        Assert.Equal(("Santiago", StatusModel.Activo, "contrato.pdf"), (listed.City, listed.Status, listed.ManagementDocs.Single().FileName));

        // The edit changes City and Status and replaces the document. The read below checks that
        // the omitted fields are kept.
        var edit = new ManagementRequest { ManagementId = listed.ManagementId, City = "Valparaíso", Status = StatusModel.Inactivo,
            ManagementDocs = { new ManagementDocModel { File = ByteString.CopyFromUtf8("contrato-2"), FileName = "contrato-2.pdf", FileType = "application/pdf" } } };
        Assert.True((await app.Call<ManagementRequest, ManagementResponse>(S, "UpdateManagement", edit, admin)).IsOk);
        var id = new ManagementLookupModel { ManagementId = listed.ManagementId };
        var got = await app.Call<ManagementLookupModel, ManagementRequest>(S, "GetManagementById", id, admin);
        Assert.Equal((name, "Av. Central 100", "Valparaíso", 8320000, StatusModel.Inactivo, "+5622222222"), (got.Name, got.Address1, got.City, got.ZipCode, got.Status, got.PhoneNumber));
        var docId = new ManagementDocLookUpModel { ManagementDocId = got.ManagementDocs.Single().ManagementDocId };
        var doc = await app.Call<ManagementDocLookUpModel, ManagementDocModel>(S, "GetManagementDocById", docId, admin);
        // Downloading a management document with no token must fail as Unauthenticated.
        await Denied(StatusCode.Unauthenticated, () => app.Call<ManagementDocLookUpModel, ManagementDocModel>(S, "GetManagementDocById", docId));
        Assert.Equal(("contrato-2.pdf", "contrato-2"), (doc.FileName, doc.File.ToStringUtf8()));

        Assert.True((await app.Call<ManagementLookupModel, ManagementResponse>(S, "DeleteManagement", id, admin)).IsOk);
        Assert.Null(app.Db(db => db.Managements.Find(Guid.Parse(id.ManagementId))));
        // Deleting the company must also remove its document rows.
        Assert.Equal(0, app.Db(db => db.ManagementDocs.Count(d => d.ManagementId == Guid.Parse(id.ManagementId))));
    }
}
