/*
 * Tests the checkpoint gRPC service: numbered checkpoint creation per residence, title uniqueness
 * within a residence, partial updates and role checks. It also covers guard visits with photo
 * proofs and a location, and the patrol log with its filters. Residences are inserted straight
 * into the database, checkpoints are created with InsertCheckpoint and read back with
 * GetAllCheckpoints, and visits are recorded with CheckpointVisit. Application errors come back in
 * the response's Error field as a code or message, while authorization failures surface as an
 * RpcException with PermissionDenied.
 */
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class CheckpointTests(AppFixture app)
{
    /// <summary>
    /// Calls the checkpoint service with the caller's access token.
    /// </summary>
    Task<TResp> Rpc<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("checkpoint.RpcCheckpoint", method, req, token);

    /// <summary>
    /// Inserts a residence row directly and returns its id; a null name is allowed and is used to
    /// test rows without a residence name.
    /// </summary>
    Guid NewResidence(string name = "Parque Sur")
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = name, DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        return residence.ResidenceId;
    }

    /// <summary>
    /// Creates count checkpoints from one title and returns every checkpoint listed for the
    /// residence, not only the new ones; a failed insert stops the test with the service's message.
    /// </summary>
    async Task<List<CheckpointRequest>> Create(string token, Guid residenceId, string title, int count)
    {
        var res = await Rpc<CheckpointRequest, CheckpointResponse>("InsertCheckpoint", new() { Title = title, CheckpointCont = count.ToString(),
            ResidenceId = residenceId.ToString(), Description = "QR", Status = StatusModel.Active, File = ByteString.CopyFromUtf8("qr") }, token);
        Assert.True(res.IsOk, res.Error?.Message);
        return (await Rpc<ResCheckpointLookupModel, CheckpointsList>("GetAllCheckpoints", new() { ResidenceId = residenceId.ToString() }, token)).Items.ToList();
    }

    [Fact]
    public async Task CheckpointsAreCreatedAsNumberedTitlesEditedReadListedAndRemoved()
    {
        var residenceId = NewResidence();
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var items = await Create(admin, residenceId, "Ronda", 3);
        // Title Ronda with count 3 becomes Ronda 1, Ronda 2 and Ronda 3; the titles are sorted so
        // the check does not depend on list order.
        Assert.Equal(["Ronda 1", "Ronda 2", "Ronda 3"], items.Select(i => i.Title).Order());
        // Each listed checkpoint carries the uploaded file bytes, the description and its
        // residence's name.
        Assert.All(items, i => Assert.Equal(("qr", "QR", "Parque Sur"), (i.File.ToStringUtf8(), i.Description, i.Residence.ResidenceName)));

        // A count of 0 is refused, with IsOk false and a message.
        var zero = await Rpc<CheckpointRequest, CheckpointResponse>("InsertCheckpoint", new() { Title = "Otra", CheckpointCont = "0", ResidenceId = residenceId.ToString() }, admin);
        Assert.Equal((false, "Por favor ingrese número de Punto de Control."), (zero.IsOk, zero.Error.Message));

        var id = items.Single(i => i.Title == "Ronda 2").CheckpointId;
        // The update sends only a title and description; the status set at creation stays Active.
        Assert.True((await Rpc<CheckpointRequest, CheckpointResponse>("UpdateCheckpoint", new() { CheckpointId = id, Title = "Portón", Description = "Entrada" }, admin)).IsOk);
        var got = await Rpc<CheckpointLookupModel, CheckpointRequest>("GetCheckpointById", new() { CheckpointId = id }, admin);
        Assert.Equal(("Portón", "Entrada", StatusModel.Active, residenceId.ToString()), (got.Title, got.Description, got.Status, got.Residence.ResidenceId));

        Assert.True((await Rpc<CheckpointLookupModel, CheckpointResponse>("DeleteCheckpoint", new() { CheckpointId = id }, admin)).IsOk);
        // A deleted checkpoint is reported as 404 in Error.Code rather than as an RpcException.
        Assert.Equal(404, (await Rpc<CheckpointLookupModel, CheckpointRequest>("GetCheckpointById", new() { CheckpointId = id }, admin)).Error.Code);
        // Three were created and one deleted, leaving 2.
        Assert.Equal(2, (await Rpc<ResCheckpointLookupModel, CheckpointsList>("GetAllCheckpoints", new() { ResidenceId = residenceId.ToString() }, admin)).Items.Count);
    }

    [Fact]
    public async Task ATitleTakenInTheResidenceIsRefusedAndAnUpdateWithoutTitleKeepsIt()
    {
        // Two residences show that title uniqueness is checked per residence.
        Guid first = NewResidence(), second = NewResidence();
        var (admin, _) = await app.SignIn(AccountRoleModel.Administrator);
        var (guardToken, _) = await app.SignIn(AccountRoleModel.SecurityGuard);
        var id = (await Create(admin, first, "Torre", 2)).Single(c => c.Title == "Torre 1").CheckpointId;
        // Title Torre with count 1 would produce Torre 1, which already exists in the first
        // residence, so the insert is refused.
        var again = await Rpc<CheckpointRequest, CheckpointResponse>("InsertCheckpoint", new() { Title = "Torre", CheckpointCont = "1", ResidenceId = first.ToString() }, admin);
        Assert.Equal((false, "Título de Punto de Control ya existe."), (again.IsOk, again.Error.Message));
        // The same title is accepted in the second residence.
        Assert.Single(await Create(admin, second, "Torre", 1));

        // An update carrying only a status changes it and keeps the title and description.
        Assert.True((await Rpc<CheckpointRequest, CheckpointResponse>("UpdateCheckpoint", new() { CheckpointId = id, Status = StatusModel.Inactivo }, admin)).IsOk);
        var got = await Rpc<CheckpointLookupModel, CheckpointRequest>("GetCheckpointById", new() { CheckpointId = id }, admin);
        Assert.Equal(("Torre 1", "QR", StatusModel.Inactivo), (got.Title, got.Description, got.Status));
        var (userToken, _) = await app.SignIn(AccountRoleModel.User, first);
        // Guards and residents may not update checkpoints; the refusal is thrown as a
        // PermissionDenied RpcException, not returned in Error.
        foreach (var token in new[] { guardToken, userToken })
            Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() =>
                Rpc<CheckpointRequest, CheckpointResponse>("UpdateCheckpoint", new() { CheckpointId = id, Title = "Otro" }, token))).StatusCode);
    }

    [Fact]
    public async Task AGuardMarksAVisitWithPhotosAndALocation()
    {
        var residenceId = NewResidence();
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        // The guard belongs to the residence, and its token is later checked against the UserId a
        // visit claims.
        var (guardToken, guard) = await app.SignIn(AccountRoleModel.SecurityGuard, residenceId);
        var checkpointId = (await Create(admin, residenceId, "Punto", 1))[0].CheckpointId;
        // Proof3 is left unset, so the stored row keeps it null while the other proofs are saved
        // as sent.
        var visit = new CheckpointVisitRequest { CheckpointId = checkpointId, ResidenceId = residenceId.ToString(), UserId = guard.UserId.ToString(),
            Location = "-33.45,-70.66", Proof = ByteString.CopyFromUtf8("p1"), Proof2 = ByteString.CopyFromUtf8("p2"), Proof4 = ByteString.CopyFromUtf8("p4") };
        var res = await Rpc<CheckpointVisitRequest, CheckpointResponse>("CheckpointVisit", visit, guardToken);
        Assert.True(res.IsOk, res.Error?.Message);
        var row = app.Db(db => db.GuardCheckpoints.Single(g => g.UserId == guard.UserId));
        Assert.Equal((checkpointId, residenceId, true, "-33.45,-70.66", "p1", "p2", null, "p4"), (row.CheckpointId.ToString(), row.ResidenceId, row.Status, row.Location,
            System.Text.Encoding.UTF8.GetString(row.Proof), System.Text.Encoding.UTF8.GetString(row.Proof2), row.Proof3, System.Text.Encoding.UTF8.GetString(row.Proof4)));

        // A guard records visits as themselves only.
        var (_, other) = await app.SignIn(AccountRoleModel.SecurityGuard, residenceId);
        // The first guard's token with another guard's UserId is refused as PermissionDenied and
        // writes no row for that guard.
        var forged = new CheckpointVisitRequest { CheckpointId = checkpointId, ResidenceId = residenceId.ToString(), UserId = other.UserId.ToString() };
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => Rpc<CheckpointVisitRequest, CheckpointResponse>("CheckpointVisit", forged, guardToken))).StatusCode);
        Assert.False(app.Db(db => db.GuardCheckpoints.Any(g => g.UserId == other.UserId)));

        // Reusing the valid visit with an unknown checkpoint id returns an error message instead
        // of throwing.
        visit.CheckpointId = Guid.NewGuid().ToString();
        Assert.Equal("Punto de Control Inválido.", (await Rpc<CheckpointVisitRequest, CheckpointResponse>("CheckpointVisit", visit, guardToken)).Error.Message);
    }

    [Fact]
    public async Task ThePatrolLogListsVisitsAllOrFilteredAndOneWithItsProof()
    {
        var residenceId = NewResidence();
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        var (t1, g1) = await app.SignIn(AccountRoleModel.SecurityGuard, residenceId);
        var (t2, g2) = await app.SignIn(AccountRoleModel.SecurityGuard, residenceId);
        // Sorting by title makes cps[0] Ruta 1 and cps[1] Ruta 2.
        var cps = (await Create(admin, residenceId, "Ruta", 2)).OrderBy(c => c.Title).ToList();
        // Each guard visits one checkpoint with that checkpoint's title as its proof bytes, so the
        // proof read back later identifies the visit.
        foreach (var (token, guard, cp) in new[] { (t1, g1, cps[0]), (t2, g2, cps[1]) })
            Assert.True((await Rpc<CheckpointVisitRequest, CheckpointResponse>("CheckpointVisit", new() { CheckpointId = cp.CheckpointId, ResidenceId = residenceId.ToString(),
                UserId = guard.UserId.ToString(), Location = "L", Proof = ByteString.CopyFromUtf8(cp.Title) }, token)).IsOk);

        var all = (await Rpc<ResCheckpointLookupModel, VisiteCheckpointsList>("GetAllVisiteCheckpoints", new() { ResidenceId = residenceId.ToString() }, admin)).Items;
        // In the log list, CheckpointId holds the checkpoint title and UserId the guard's display
        // name; both guards show as SecurityGuard Test.
        Assert.Equal([("Ruta 1", "SecurityGuard Test"), ("Ruta 2", "SecurityGuard Test")], all.Select(v => (v.CheckpointId, v.UserId)).Order());

        // Guid.Empty is the filter value that matches any user or checkpoint, and dates are sent
        // as yyyy-MM-dd.
        string any = Guid.Empty.ToString(), today = DateTime.Now.ToString("yyyy-MM-dd");
        // Filter returns the sorted titles of the matching visits; from and to travel in
        // DateCreated and DateModified.
        async Task<string[]> Filter(string user, string checkpoint, string from, string to) => (await Rpc<CheckpointVisitRequest, VisiteCheckpointsList>("GetAllVisiteFilterCheckpoints",
            new() { ResidenceId = residenceId.ToString(), UserId = user, CheckpointId = checkpoint, DateCreated = from, DateModified = to }, admin)).Items.Select(v => v.CheckpointId).Order().ToArray();
        // A range from today to today includes both of today's visits.
        Assert.Equal(["Ruta 1", "Ruta 2"], await Filter(any, any, today, today));
        Assert.Equal(["Ruta 2"], await Filter(g2.UserId.ToString(), any, today, today));
        Assert.Equal(["Ruta 1"], await Filter(any, cps[0].CheckpointId, today, today));
        // g1 only visited the first checkpoint, so pairing g1 with the second matches nothing,
        // showing the filters are combined.
        Assert.Empty(await Filter(g1.UserId.ToString(), cps[1].CheckpointId, today, today));
        // A past range excludes today's visits.
        Assert.Empty(await Filter(any, any, "2020-01-01", "2020-12-31"));

        var visitId = all.Single(v => v.CheckpointId == "Ruta 2").VisiteCheckpointId;
        // The visit id travels in CheckpointId of a CheckpointRequest, and the reply gives back
        // the real checkpoint id and the proof bytes.
        var one = await Rpc<CheckpointRequest, CheckpointVisitRequest>("GetVisiteCheckpointById", new() { CheckpointId = visitId }, t2);
        Assert.Equal((cps[1].CheckpointId, "Ruta 2"), (one.CheckpointId, one.Proof.ToStringUtf8()));

        // The visits of a deleted guard stay in the log.
        Assert.True((await app.Call<UserLookupModel, UserResponse>("user.RpcUser", "DeleteUser", new() { UserId = g1.UserId.ToString() }, admin)).IsOk);
        // Both visits remain after g1 is deleted, in the full list and in the filtered one.
        Assert.Equal(2, (await Rpc<ResCheckpointLookupModel, VisiteCheckpointsList>("GetAllVisiteCheckpoints", new() { ResidenceId = residenceId.ToString() }, admin)).Items.Count);
        Assert.Equal(["Ruta 1", "Ruta 2"], await Filter(any, any, today, today));
    }

    [Fact]
    public async Task RowsWithoutFileProofOrResidenceNameAreStillReadAndListed()
    {
        // A nameless residence plus checkpoint and visit rows inserted directly, without file,
        // description or proofs, check that reads tolerate missing values.
        var residenceId = NewResidence(null);
        var (admin, guard) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var cp = new Checkpoint { CheckpointId = Guid.NewGuid(), Title = "Sin QR", ResidenceId = residenceId, DateCreated = DateTime.Now };
        var visit = new GuardCheckpoint { GuardCheckpointId = Guid.NewGuid(), CheckpointId = cp.CheckpointId, ResidenceId = residenceId, UserId = guard.UserId, CheckDate = DateTime.Now };
        app.Db(db => { db.Checkpoints.Add(cp); db.GuardCheckpoints.Add(visit); return db.SaveChanges(); });
        var list = await Rpc<ResCheckpointLookupModel, CheckpointsList>("GetAllCheckpoints", new() { ResidenceId = residenceId.ToString() }, admin);
        // A missing file reads as zero bytes and a missing residence name as an empty string.
        Assert.Equal(("Sin QR", 0, ""), (list.Items.Single().Title, list.Items[0].File.Length, list.Items[0].Residence.ResidenceName));
        // A null Error means the lookup succeeded.
        Assert.Null((await Rpc<CheckpointLookupModel, CheckpointRequest>("GetCheckpointById", new() { CheckpointId = cp.CheckpointId.ToString() }, admin)).Error);
        Assert.Single((await Rpc<ResCheckpointLookupModel, VisiteCheckpointsList>("GetAllVisiteCheckpoints", new() { ResidenceId = residenceId.ToString() }, admin)).Items);
        string any = Guid.Empty.ToString(), today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Single((await Rpc<CheckpointVisitRequest, VisiteCheckpointsList>("GetAllVisiteFilterCheckpoints", new() { ResidenceId = residenceId.ToString(),
            UserId = any, CheckpointId = any, DateCreated = today, DateModified = today }, admin)).Items);
        Assert.Null((await Rpc<CheckpointRequest, CheckpointVisitRequest>("GetVisiteCheckpointById", new() { CheckpointId = visit.GuardCheckpointId.ToString() }, admin)).Error);
    }

    [Fact]
    public async Task TheVisitLogOfAnUnknownResidenceIsNotFound()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        string unknown = Guid.NewGuid().ToString(), any = Guid.Empty.ToString(), today = DateTime.Now.ToString("yyyy-MM-dd");
        // An unknown residence yields code 204 in Error, for both the full and the filtered log.
        Assert.Equal(204, (await Rpc<ResCheckpointLookupModel, VisiteCheckpointsList>("GetAllVisiteCheckpoints", new() { ResidenceId = unknown }, admin)).Error.Code);
        Assert.Equal(204, (await Rpc<CheckpointVisitRequest, VisiteCheckpointsList>("GetAllVisiteFilterCheckpoints", new() { ResidenceId = unknown,
            UserId = any, CheckpointId = any, DateCreated = today, DateModified = today }, admin)).Error.Code);
    }
}
