using Google.Protobuf;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class TechnicianTests(AppFixture app)
{
    Task<TResp> Tech<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("technician.RpcTechnician", method, req, token);

    [Fact]
    public async Task AWorkOrderIsNotifiedViewedProgressedWithProofListedByStatusAndDeleted()
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Tech Park", DateCreated = DateTime.Now };
        var management = new Management { ManagementId = Guid.NewGuid(), Name = "Admin Co", EmailAddress = "", Address1 = "", City = "", Country = "", ResidenceId = residence.ResidenceId, DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); db.Managements.Add(management); return db.SaveChanges(); });
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        var (techToken, tech) = await app.SignIn(AccountRoleModel.Technician, residence.ResidenceId);
        app.Db(db => { db.Users.Find(tech.UserId).DeviceToken = "tech-device"; return db.SaveChanges(); });
        var techId = tech.UserId.ToString();

        var insert = await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", new TechnicianRequest { TechnicianUserId = techId, JobTitle = "Fix pump",
            Description = "Basement", Status = StatusModel.Pending, TechnicianDocs = { new TechnicianDocsModel { File = ByteString.CopyFromUtf8("plan"), FileName = "plan.pdf", FileType = "pdf" } } }, admin);
        Assert.True(insert.IsOk, insert.Error?.Message);
        Assert.Equal("FIX PUMP", (await app.Received("fcm", "tech-device"))?.Title);

        var order = Assert.Single((await Tech<TechnicianLookupModel, TechniciansList>("GetPendingTechnicianById", new() { TechnicianId = techId }, techToken)).Items);
        Assert.Equal(("Fix pump", "Admin Co"), (order.JobTitle, order.ManagementId));
        var lookup = new TechnicianLookupModel { TechnicianId = order.TechnicianId };
        var full = await Tech<TechnicianLookupModel, TechnicianRequest>("GetTechnicianById", lookup, admin);
        Assert.Equal((management.ManagementId.ToString(), "Basement"), (full.ManagementId, full.Description));
        var docId = Assert.Single(full.TechnicianDocs).TechnicianDocId;
        Assert.Equal("plan.pdf", (await Tech<TechnicianLookupModel, TechnicianDocsModel>("ViewTechnicianById", new() { TechnicianId = docId }, admin)).FileName);
        var image = new TechnicianImageRequest { TechnicianId = order.TechnicianId };
        Assert.Equal("plan", (await Tech<TechnicianImageRequest, TechnicianImageResponse>("GetTechnicianDocByAccountId", image, techToken)).File.ToStringUtf8());

        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("UpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId,
            TechnicianUserId = techId, ManagementId = techId, JobTitle = "Fix pump and valve" }, admin)).IsOk);
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("StatusUpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId,
            TechnicianUserId = techId, Status = StatusModel.Active, Remark = "started", Proof = ByteString.CopyFromUtf8("photo") }, techToken)).IsOk);
        Assert.Empty((await Tech<TechnicianLookupModel, TechniciansList>("GetPendingTechnicianById", new() { TechnicianId = techId }, techToken)).Items);
        Assert.Equal("Fix pump and valve", Assert.Single((await Tech<TechnicianLookupModel, TechniciansList>("GetActiveTechnicianById", new() { TechnicianId = techId }, techToken)).Items).JobTitle);
        Assert.Equal("photo", (await Tech<TechnicianImageRequest, TechnicianImageResponse>("GetTechnicianImageByAccountId", image, techToken)).File.ToStringUtf8());
        await Tech<TechnicianRequest, TechnicianResponse>("StatusUpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId, TechnicianUserId = techId, Status = StatusModel.Complete }, techToken);
        Assert.Equal("started", Assert.Single((await Tech<TechnicianLookupModel, TechniciansList>("GetCompleteTechnicianById", new() { TechnicianId = techId }, techToken)).Items).Remark);

        var today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Contains((await Tech<TechnicianRequest, TechniciansList>("GetAllTechniciansFilter", new TechnicianRequest { DateCreated = today, DateModified = today,
            TechnicianUserId = Guid.Empty.ToString() }, admin)).Items, t => t.TechnicianId == order.TechnicianId);
        Assert.True((await Tech<TechnicianLookupModel, TechnicianResponse>("DeleteTechnicianDocument", new() { TechnicianId = docId }, admin)).IsOk);
        Assert.True((await Tech<TechnicianLookupModel, TechnicianResponse>("DeleteTechnician", lookup, admin)).IsOk);
        Assert.Equal(404, (await Tech<TechnicianLookupModel, TechnicianRequest>("GetTechnicianById", lookup, admin)).Error.Code);
    }

    [Fact]
    public async Task OrdersOfATechnicianWithoutAManagementAreStoredAndListed()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (_, tech) = await app.SignIn(AccountRoleModel.Technician);
        var request = new TechnicianRequest { TechnicianUserId = tech.UserId.ToString(), JobTitle = "Paint", Status = StatusModel.Pending };
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", request, admin)).IsOk);
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", request, admin)).IsOk);
        var all = await Tech<Empty, TechniciansList>("GetAllTechnicians", new Empty(), admin);
        Assert.Equal(2, all.Items.Count(t => t.TechnicianUserId == request.TechnicianUserId && t.ManagementId == ""));
    }
}
