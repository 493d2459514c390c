/*
 * Exercises the technician work-order gRPC service end to end through the shared app fixture. Each
 * test signs in accounts of given roles and seeds rows straight through app.Db where no service
 * call creates them. It then drives orders through the Tech helper, which sends every method name
 * to technician.RpcTechnician with the caller's token. The long test walks one order from
 * insertion and push notification through viewing, status changes with proof, filtered listing and
 * deletion. The others check orders without a management, each filter criterion, and lists that
 * keep answering after an order for an unknown user. Because the collection shares one database,
 * assertions look for their own rows rather than exact totals.
 */
using Google.Protobuf;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class TechnicianTests(AppFixture app)
{
    /// <summary>
    /// Fixes the service name so each call only names its method; the type parameters are the
    /// protobuf request and response messages, and token is passed on to app.Call unchanged.
    /// </summary>
    Task<TResp> Tech<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("technician.RpcTechnician", method, req, token);

    [Fact]
    public async Task AWorkOrderIsNotifiedViewedProgressedWithProofListedByStatusAndDeleted()
    {
        // The insert below names no management, yet later reads expect the order tied to this one,
        // the only management seeded under the residence the technician signs in with.
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Tech Park", DateCreated = DateTime.Now };
        var management = new Management { ManagementId = Guid.NewGuid(), Name = "Admin Co", EmailAddress = "", Address1 = "", City = "", Country = "", ResidenceId = residence.ResidenceId, DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); db.Managements.Add(management); return db.SaveChanges(); });
        // SignIn yields the token and the created user; the management admin has no residence,
        // while both technicians and the resident belong to the seeded one.
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        var (techToken, tech) = await app.SignIn(AccountRoleModel.Technician, residence.ResidenceId);
        var (otherTechToken, _) = await app.SignIn(AccountRoleModel.Technician, residence.ResidenceId);
        var (resident, _) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        // A device token on the technician gives the insert a push target; app.Received then reads
        // what was sent on the fcm channel to that token.
        app.Db(db => { db.Users.Find(tech.UserId).DeviceToken = "tech-device"; return db.SaveChanges(); });
        var techId = tech.UserId.ToString();

        // The insert carries one document whose bytes are the text plan; the push title is
        // expected as the job title in upper case.
        var insert = await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", new TechnicianRequest { TechnicianUserId = techId, JobTitle = "Fix pump",
            Description = "Basement", Status = StatusModel.Pending, TechnicianDocs = { new TechnicianDocsModel { File = ByteString.CopyFromUtf8("plan"), FileName = "plan.pdf", FileType = "pdf" } } }, admin);
        Assert.True(insert.IsOk, insert.Error?.Message);
        Assert.Equal("FIX PUMP", (await app.Received("fcm", "tech-device"))?.Title);

        // Lists are looked up by the technician's user id, not the order id, and only that
        // technician's token may read them: another technician gets PermissionDenied on all three
        // status lists.
        var order = Assert.Single((await Tech<TechnicianLookupModel, TechniciansList>("GetPendingTechnicianById", new() { TechnicianId = techId }, techToken)).Items);
        foreach (var list in new[] { "GetPendingTechnicianById", "GetActiveTechnicianById", "GetCompleteTechnicianById" }) // another technician's orders
            Assert.Equal(Grpc.Core.StatusCode.PermissionDenied, (await Assert.ThrowsAsync<Grpc.Core.RpcException>(() =>
                Tech<TechnicianLookupModel, TechniciansList>(list, new() { TechnicianId = techId }, otherTechToken))).StatusCode);
        // In the list view ManagementId holds the management's name, whereas GetTechnicianById
        // below returns the management's id in the same field.
        Assert.Equal(("Fix pump", "Admin Co"), (order.JobTitle, order.ManagementId));
        var lookup = new TechnicianLookupModel { TechnicianId = order.TechnicianId };
        var full = await Tech<TechnicianLookupModel, TechnicianRequest>("GetTechnicianById", lookup, admin);
        Assert.Equal((management.ManagementId.ToString(), "Basement"), (full.ManagementId, full.Description));
        // The detail call lists document ids; ViewTechnicianById takes that document id in its
        // TechnicianId field, while GetTechnicianDocByAccountId takes the order id and returns the
        // file bytes.
        var docId = Assert.Single(full.TechnicianDocs).TechnicianDocId;
        Assert.Equal("plan.pdf", (await Tech<TechnicianLookupModel, TechnicianDocsModel>("ViewTechnicianById", new() { TechnicianId = docId }, admin)).FileName);
        var image = new TechnicianImageRequest { TechnicianId = order.TechnicianId };
        Assert.Equal("plan", (await Tech<TechnicianImageRequest, TechnicianImageResponse>("GetTechnicianDocByAccountId", image, techToken)).File.ToStringUtf8());

        // This update sets ManagementId to the technician's user id, which names no management;
        // the read further down still shows the original management, so such an id leaves the link
        // as it was.
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("UpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId,
            TechnicianUserId = techId, ManagementId = techId, JobTitle = "Fix pump and valve" }, admin)).IsOk);
        // Moving to Active with a remark and proof bytes takes the order off the pending list and
        // onto the active one, and GetTechnicianImageByAccountId then returns the proof.
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("StatusUpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId,
            TechnicianUserId = techId, Status = StatusModel.Active, Remark = "started", Proof = ByteString.CopyFromUtf8("photo") }, techToken)).IsOk);
        Assert.Empty((await Tech<TechnicianLookupModel, TechniciansList>("GetPendingTechnicianById", new() { TechnicianId = techId }, techToken)).Items);
        Assert.Equal("Fix pump and valve", Assert.Single((await Tech<TechnicianLookupModel, TechniciansList>("GetActiveTechnicianById", new() { TechnicianId = techId }, techToken)).Items).JobTitle);
        Assert.Equal("photo", (await Tech<TechnicianImageRequest, TechnicianImageResponse>("GetTechnicianImageByAccountId", image, techToken)).File.ToStringUtf8());
        // Completing sends neither remark, proof nor technician, yet the complete list keeps the
        // remark started and the image call still returns the earlier proof, so empty fields do
        // not overwrite stored ones.
        var complete = await Tech<TechnicianRequest, TechnicianResponse>("StatusUpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId, Status = StatusModel.Complete }, techToken);
        Assert.True(complete.IsOk, complete.Error?.Message);
        Assert.Equal("started", Assert.Single((await Tech<TechnicianLookupModel, TechniciansList>("GetCompleteTechnicianById", new() { TechnicianId = techId }, techToken)).Items).Remark);
        Assert.Equal("photo", (await Tech<TechnicianImageRequest, TechnicianImageResponse>("GetTechnicianImageByAccountId", image, techToken)).File.ToStringUtf8());
        // An update naming only a description must keep the title, technician and management, as
        // the next read checks.
        var update = await Tech<TechnicianRequest, TechnicianResponse>("UpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId, Description = "Roof" }, admin);
        Assert.True(update.IsOk, update.Error?.Message);
        full = await Tech<TechnicianLookupModel, TechnicianRequest>("GetTechnicianById", lookup, admin);
        Assert.Equal(("Fix pump and valve", techId, management.ManagementId.ToString(), "Roof"), (full.JobTitle, full.TechnicianUserId, full.ManagementId, full.Description));
        // an edit that names a management by the id that the get call gives links the order to it
        var other = new Management { ManagementId = Guid.NewGuid(), Name = "Other Co", EmailAddress = "", Address1 = "", City = "", Country = "", DateCreated = DateTime.Now };
        // This management has no residence, so the link checked below can come only from the id in
        // the request.
        app.Db(db => { db.Managements.Add(other); return db.SaveChanges(); });
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("UpdateTechnician", new TechnicianRequest { TechnicianId = order.TechnicianId, ManagementId = other.ManagementId.ToString() }, admin)).IsOk);
        Assert.Equal(other.ManagementId.ToString(), (await Tech<TechnicianLookupModel, TechnicianRequest>("GetTechnicianById", lookup, admin)).ManagementId);
        // A plain resident may not edit orders; the refusal arrives as a gRPC PermissionDenied
        // exception, not as an Error in the response.
        Assert.Equal(Grpc.Core.StatusCode.PermissionDenied, (await Assert.ThrowsAsync<Grpc.Core.RpcException>(() => Tech<TechnicianRequest, TechnicianResponse>("UpdateTechnician",
            new TechnicianRequest { TechnicianId = order.TechnicianId, JobTitle = "Nothing" }, resident))).StatusCode);

        // Both filter dates are sent as today's yyyy-MM-dd string, so an order created during this
        // test must fall within them.
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Contains((await Tech<TechnicianRequest, TechniciansList>("GetAllTechniciansFilter", new TechnicianRequest { DateCreated = today, DateModified = today,
            TechnicianUserId = Guid.Empty.ToString() }, admin)).Items, t => t.TechnicianId == order.TechnicianId);
        // The document is removed by its own id before the order; afterwards a lookup of the order
        // reports 404 in the response's Error instead of throwing.
        Assert.True((await Tech<TechnicianLookupModel, TechnicianResponse>("DeleteTechnicianDocument", new() { TechnicianId = docId }, admin)).IsOk);
        Assert.True((await Tech<TechnicianLookupModel, TechnicianResponse>("DeleteTechnician", lookup, admin)).IsOk);
        Assert.Equal(404, (await Tech<TechnicianLookupModel, TechnicianRequest>("GetTechnicianById", lookup, admin)).Error.Code);
    }

    [Fact]
    public async Task OrdersOfATechnicianWithoutAManagementAreStoredAndListed()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        // The technician signs in with no residence, so there is no management the orders could be
        // linked to.
        var (_, tech) = await app.SignIn(AccountRoleModel.Technician);
        var request = new TechnicianRequest { TechnicianUserId = tech.UserId.ToString(), JobTitle = "Paint", Status = StatusModel.Pending };
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", request, admin)).IsOk);
        // The same request is sent twice; both succeed and two rows are counted, so identical
        // inserts are kept as separate orders.
        Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", request, admin)).IsOk);
        var all = await Tech<Empty, TechniciansList>("GetAllTechnicians", new Empty(), admin);
        Assert.Equal(2, all.Items.Count(t => t.TechnicianUserId == request.TechnicianUserId && t.ManagementId == ""));
    }

    [Fact]
    public async Task EachCriterionOfTheFilterNarrowsTheOrders()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (_, tech) = await app.SignIn(AccountRoleModel.Technician);
        var (_, other) = await app.SignIn(AccountRoleModel.Technician);
        // Four orders: F1 and F2 differ only in status, F1 and F3 only in priority, and F4 matches
        // F1 except that it belongs to the other technician.
        foreach (var (user, title, p, s) in new[] { (tech, "F1", 3, StatusModel.Pending), (tech, "F2", 3, StatusModel.Active), (tech, "F3", 1, StatusModel.Pending), (other, "F4", 3, StatusModel.Pending) })
            Assert.True((await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", new TechnicianRequest { TechnicianUserId = user.UserId.ToString(), JobTitle = title,
                Priorities = (PrioritiesModel)p, Status = s }, admin)).IsOk);
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        // A null user is sent as Guid.Empty; priority 0 or status 0 is passed where that criterion
        // should not narrow the result.
        async Task<List<TechnicianRequest>> Filter(User user, int p, StatusModel s) => (await Tech<TechnicianRequest, TechniciansList>("GetAllTechniciansFilter", new TechnicianRequest {
            DateCreated = today, DateModified = today, TechnicianUserId = (user?.UserId ?? Guid.Empty).ToString(), Priorities = (PrioritiesModel)p, Status = s }, admin)).Items.ToList();
        // With only priority 3 and Pending required, the other technician's F4 appears too; orders
        // from other tests may also match, hence All and Contains rather than an exact list.
        var ps = await Filter(null, 3, StatusModel.Pending);
        Assert.All(ps, t => Assert.Equal(((PrioritiesModel)3, StatusModel.Pending), (t.Priorities, t.Status)));
        Assert.Contains(ps, t => t.JobTitle == "F4");
        // Priority 0 does not narrow: F1 at priority 3 and F3 at priority 1 both return, while
        // status drops F2 and the technician drops F4.
        Assert.Equal(["F1", "F3"], (await Filter(tech, 0, StatusModel.Pending)).Select(t => t.JobTitle).Order());
        // Status 0 likewise returns F1 and F2 whatever their status, and priority 3 drops F3.
        Assert.Equal(["F1", "F2"], (await Filter(tech, 3, 0)).Select(t => t.JobTitle).Order());
        Assert.Equal(["F1"], (await Filter(tech, 3, StatusModel.Pending)).Select(t => t.JobTitle));
        var unset = await Tech<TechnicianRequest, TechniciansList>("GetAllTechniciansFilter", new TechnicianRequest { DateCreated = today, DateModified = today,
            Priorities = (PrioritiesModel)3, Status = StatusModel.Pending }, admin); // technician left unset
        // With the technician field left unset the call must not fail and must return exactly the
        // same orders as the null-user filter.
        Assert.Null(unset.Error);
        Assert.Equal(ps.Select(t => t.TechnicianId).Order(), unset.Items.Select(t => t.TechnicianId).Order());
    }

    [Fact]
    public async Task AnOrderForAnUnknownTechnicianLeavesTheListsAnswering()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        // The result is not checked; what matters is that an order naming a user who does not
        // exist leaves both list calls answering without an Error, listed with an empty technician
        // user id.
        await Tech<TechnicianRequest, TechnicianResponse>("InsertTechnician", new TechnicianRequest { TechnicianUserId = Guid.NewGuid().ToString(), JobTitle = "Nobody" }, admin);
        var all = await Tech<Empty, TechniciansList>("GetAllTechnicians", new Empty(), admin);
        Assert.Null(all.Error);
        Assert.Contains(all.Items, t => (t.JobTitle, t.TechnicianUserId) == ("Nobody", ""));
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Null((await Tech<TechnicianRequest, TechniciansList>("GetAllTechniciansFilter", new TechnicianRequest { DateCreated = today, DateModified = today,
            TechnicianUserId = Guid.Empty.ToString() }, admin)).Error);
    }
}
