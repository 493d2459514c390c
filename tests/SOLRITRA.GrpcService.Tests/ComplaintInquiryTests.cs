/*
 * Tests the complaint and inquiry gRPC services: residents file complaints with attachments,
 * administrators change their status and delete them, and the resident is notified by push and
 * WhatsApp. Inquiries are sent, answered and removed. Arrange builds a fresh residence with a
 * resident who has a unit, a phone and a device token, plus an administrator. File submits a
 * complaint through InsertComplaint and returns its database id, and results are checked through
 * service responses and directly with app.Db.
 */
using Google.Protobuf;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class ComplaintInquiryTests(AppFixture app)
{
    /// <summary>
    /// Each helper fixes one service name and passes the caller's token.
    /// </summary>
    Task<TResp> Cmp<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("complaint.RpcComplaint", method, req, token);
    Task<TResp> Inq<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("inquiry.RpcInquiry", method, req, token);

    /// <summary>A residence, a resident (own phone and device token) with a unit, and an administrator of it.</summary>
    async Task<(Residence Residence, string Resident, User User, string Admin)> Arrange()
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Torre Sur", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        var (resident, user) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var (admin, _) = await app.SignIn(AccountRoleModel.Administrator, residence.ResidenceId);
        // A random eight-digit suffix gives each test its own phone number, so messages captured
        // for other tests do not match the app.Received lookups.
        user.PhoneNumber = "+569" + Random.Shared.Next(10000000, 99999999);
        // A unique device token lets the push check find this resident's notification alone.
        user.DeviceToken = "device-" + Guid.NewGuid().ToString("N");
        // Phone and device token are copied onto the tracked user row, and the unit B, floor 3,
        // number 301 is added in the same SaveChanges.
        app.Db(db =>
        {
            var u = db.Users.Find(user.UserId);
            (u.PhoneNumber, u.DeviceToken) = (user.PhoneNumber, user.DeviceToken);
            db.Units.Add(new Unit { UnitId = Guid.NewGuid(), UserId = user.UserId, ResidenceId = residence.ResidenceId, UnitPrefix = "B", UnitFloorNumber = "3", UnitNumber = "301", DateCreated = DateTime.Now });
            return db.SaveChanges();
        });
        return (residence, resident, user, admin);
    }

    /// <summary>
    /// Files a complaint for the user with one attachment per byte array, named f0.png, f1.png and
    /// so on; with no arrays, no documents are sent.
    /// </summary>
    async Task<Guid> File(Residence residence, string token, User user, string subject, params byte[][] files)
    {
        var req = new ComplaintRequest { UserId = user.UserId.ToString(), ResidenceId = residence.ResidenceId.ToString(), Subject = subject, Message = "Ruido", Status = StatusModel.Pendiente };
        req.ComplaintDocs.Add(files.Select((f, i) => new ComplaintDocsModel { File = ByteString.CopyFrom(f), FileName = $"f{i}.png", FileType = "image/png" }));
        var r = await Cmp<ComplaintRequest, ComplaintResponse>("InsertComplaint", req, token);
        Assert.True(r.IsOk, r.Error?.Message);
        // The response text contains the submitter's name, User Test.
        Assert.Contains("User Test", r.Response);
        // Subjects carry a GUID, so Single finds exactly this complaint in the shared database.
        return app.Db(db => db.Complaints.Single(c => c.Subject == subject).ComplaintId);
    }

    [Fact]
    public async Task AResidentFilesAComplaintWithAttachments()
    {
        var (residence, resident, user, _) = await Arrange();
        var id = await File(residence, resident, user, "Ruido " + Guid.NewGuid(), [1, 2, 3], [4, 5]);

        // Reads the stored complaint with its user, residence and attachment sizes in one context.
        var stored = app.Db(db => { var c = db.Complaints.Find(id); return (c.User.UserId, c.Residence.ResidenceId, c.Message, c.Status, Docs: c.ComplaintDocs.Select(d => d.File.Length).OrderBy(n => n).ToList()); });
        Assert.Equal((user.UserId, residence.ResidenceId, "Ruido", StatusModel.Pendiente), (stored.UserId, stored.ResidenceId, stored.Message, stored.Status));
        // Attachments of 3 and 2 bytes are stored intact, giving [2, 3] once sorted.
        Assert.Equal([2, 3], stored.Docs);
    }

    [Fact]
    public async Task AnAdminChangesTheStatusAndTheResidentGetsAPushAndAWhatsApp()
    {
        var (residence, resident, user, admin) = await Arrange();
        var id = await File(residence, resident, user, "Fuga " + Guid.NewGuid());

        // Changing the status to Procesando triggers both notifications checked next.
        var r = await Cmp<ComplaintRequest, ComplaintResponse>("UpdateComplaint", new() { ComplaintId = id.ToString(), Status = StatusModel.Procesando }, admin);
        Assert.True(r.IsOk, r.Error?.Message);
        Assert.Equal(StatusModel.Procesando, app.Db(db => db.Complaints.Find(id).Status));
        // The push is looked up on the fcm channel by device token, the WhatsApp by phone number.
        var push = await app.Received("fcm", user.DeviceToken);
        Assert.NotNull(push);
        // The push title and body are uppercase while the WhatsApp text keeps normal case; both
        // name the new status.
        Assert.Equal(("ESTADO DE QUEJA", "EL ESTADO DE TU QUEJA ES PROCESANDO"), (push.Title, push.Body));
        var whatsApp = await app.Received("whatsapp", user.PhoneNumber);
        Assert.NotNull(whatsApp);
        Assert.Equal(("Estado de Queja", "El estado de tu queja es Procesando"), (whatsApp.Title, whatsApp.Body));

        // An unknown complaint id returns IsOk false with 404.
        var missing = await Cmp<ComplaintRequest, ComplaintResponse>("UpdateComplaint", new() { ComplaintId = Guid.NewGuid().ToString(), Status = StatusModel.Activo }, admin);
        Assert.Equal((false, 404), (missing.IsOk, missing.Error.Code));
    }

    [Fact]
    public async Task ComplaintsAreViewedListedFilteredAndDeleted()
    {
        var (residence, resident, user, admin) = await Arrange();
        var first = await File(residence, resident, user, "Ascensor " + Guid.NewGuid(), [7, 7, 7]);
        var second = await File(residence, resident, user, "Piscina " + Guid.NewGuid());
        // Only the second complaint moves to Activo, leaving the first Pendiente for the status
        // filter below.
        Assert.True((await Cmp<ComplaintRequest, ComplaintResponse>("UpdateComplaint", new() { ComplaintId = second.ToString(), Status = StatusModel.Activo }, admin)).IsOk);

        var got = await Cmp<ComplaintLookupModel, ComplaintRequest>("GetComplaintById", new() { ComplaintId = first.ToString() }, admin);
        Assert.Equal(("Ruido", StatusModel.Pendiente), (got.Message, got.Status));
        // The first complaint has exactly one document, whose id is then used to fetch its bytes.
        var docId = Assert.Single(got.ComplaintDocs).ComplaintDocId;
        Assert.Equal([7, 7, 7], (await Cmp<ComplaintDocLookupModel, ComplaintDocsModel>("GetComplaintDocById", new() { ComplaintDocId = docId }, resident)).File.ToByteArray());
        // Without a token the document call fails as Unauthenticated.
        Assert.Equal(Grpc.Core.StatusCode.Unauthenticated, (await Assert.ThrowsAsync<Grpc.Core.RpcException>(() =>
            Cmp<ComplaintDocLookupModel, ComplaintDocsModel>("GetComplaintDocById", new() { ComplaintDocId = docId }, null))).StatusCode);
        // The image call returns the complaint's attachment; the second complaint has none and
        // gets 404.
        Assert.Equal([7, 7, 7], (await Cmp<ComplaintImageRequest, ComplaintImageResponse>("GetComplaintImageByAccountId", new() { ComplaintId = first.ToString() }, resident)).File.ToByteArray());
        Assert.Equal(404, (await Cmp<ComplaintImageRequest, ComplaintImageResponse>("GetComplaintImageByAccountId", new() { ComplaintId = second.ToString() }, resident)).Error.Code);

        var all = await Cmp<ResComplaintLookupModel, ComplaintsList>("GetAllComplaints", new() { ResidenceId = residence.ResidenceId.ToString() }, resident);
        Assert.Equal(new[] { first, second }.Select(g => g.ToString()).Order(), all.Items.Select(c => c.ComplaintId).Order());
        // Listed complaints carry the submitter's first name and a unit label built from prefix,
        // floor and number, B-3-301.
        Assert.All(all.Items, c => Assert.Equal(("User", "B-3-301"), (c.User.FirstName, c.UnitNumber)));

        // Filter sets the date range as day offsets from today: (0, 0) is today only, while (-9,
        // -1) ends yesterday and so excludes both complaints.
        ComplaintRequest Filter(StatusModel s, int fromDays, int toDays) => new() { ResidenceId = residence.ResidenceId.ToString(),
            DateCreated = DateTime.Today.AddDays(fromDays).ToString("yyyy-MM-dd"), DateModified = DateTime.Today.AddDays(toDays).ToString("yyyy-MM-dd"), Status = s };
        var pending = await Cmp<ComplaintRequest, ComplaintsList>("GetFiltterAllComplaints", Filter(StatusModel.Pendiente, 0, 0), admin);
        Assert.Equal([first.ToString()], pending.Items.Select(c => c.ComplaintId));
        // Filtered items come with their documents.
        Assert.Single(pending.Items[0].ComplaintDocs);
        // Snull applies no status filter, so both complaints match.
        Assert.Equal(2, (await Cmp<ComplaintRequest, ComplaintsList>("GetFiltterAllComplaints", Filter(StatusModel.Snull, 0, 0), admin)).Items.Count);
        Assert.Empty((await Cmp<ComplaintRequest, ComplaintsList>("GetFiltterAllComplaints", Filter(StatusModel.Activo, -9, -1), admin)).Items);

        Assert.True((await Cmp<ComplaintLookupModel, ComplaintResponse>("DeleteComplaint", new() { ComplaintId = first.ToString() }, admin)).IsOk);
        // Deleting the complaint also removes its document rows.
        Assert.Equal((false, false), app.Db(db => (db.Complaints.Any(c => c.ComplaintId == first), db.ComplaintDocs.Any(d => d.ComplaintId == first))));
        Assert.Equal(404, (await Cmp<ComplaintLookupModel, ComplaintRequest>("GetComplaintById", new() { ComplaintId = first.ToString() }, admin)).Error.Code);
    }

    [Fact]
    public async Task AComplaintWithoutUserOrResidenceAddsNoBlankRowsAndItsStatusIsUpdated()
    {
        var (_, resident, _, admin) = await Arrange();
        // Row counts taken before the insert show that a complaint without UserId or ResidenceId
        // creates no placeholder users or residences.
        var users = app.Db(db => db.Users.Count());
        var residences = app.Db(db => db.Residences.Count());
        var r = await Cmp<ComplaintRequest, ComplaintResponse>("InsertComplaint", new() { Subject = "Anonima", Status = StatusModel.Pendiente }, resident);
        Assert.True(r.IsOk, r.Error?.Message);
        Assert.Equal((users, residences), app.Db(db => (db.Users.Count(), db.Residences.Count())));
        // The stored complaint has a null UserId, and its status can still be updated.
        var id = app.Db(db => db.Complaints.Single(c => c.Subject == "Anonima" && c.UserId == null).ComplaintId);
        var update = await Cmp<ComplaintRequest, ComplaintResponse>("UpdateComplaint", new() { ComplaintId = id.ToString(), Status = StatusModel.Procesando }, admin);
        Assert.True(update.IsOk, update.Error?.Message);
    }

    [Fact]
    public async Task AResidentSendsAnInquiryAndTheManagementAnswersIt()
    {
        var (residence, resident, _, admin) = await Arrange();
        var res = residence.ResidenceId.ToString();
        // The resident sends only a subject and status; the administrator's answer is later stored
        // in Message.
        var sent = await Inq<InquiryRequest, InquiryResponse>("InsertInquiry", new() { ResidenceId = res, Subject = "¿Horario de la piscina?", Status = StatusModel.Pendiente }, resident);
        Assert.True(sent.IsOk, sent.Error?.Message);
        // The residence is new, so its list holds exactly this inquiry.
        var id = Assert.Single((await Inq<ResInquiryLookupModel, InquirysList>("GetAllInquirys", new() { ResidenceId = res }, resident)).Items).InquiryId;

        var answer = await Inq<InquiryRequest, InquiryResponse>("UpdateInquiry", new() { InquiryId = id, Message = "De 9 a 20 h", Status = StatusModel.Complete }, admin);
        Assert.True(answer.IsOk, answer.Error?.Message);
        var got = await Inq<InquiryLookupModel, InquiryRequest>("GetInquiryById", new() { InquiryId = id }, admin);
        Assert.Equal(("¿Horario de la piscina?", "De 9 a 20 h", StatusModel.Complete), (got.Subject, got.Message, got.Status));

        Assert.True((await Inq<InquiryLookupModel, InquiryResponse>("DeleteInquiry", new() { InquiryId = id }, admin)).IsOk);
        Assert.Equal(404, (await Inq<InquiryLookupModel, InquiryRequest>("GetInquiryById", new() { InquiryId = id }, admin)).Error.Code);
        // After deletion the lookup gives 404 and the residence's list is empty.
        Assert.Empty((await Inq<ResInquiryLookupModel, InquirysList>("GetAllInquirys", new() { ResidenceId = res }, resident)).Items);
    }
}
