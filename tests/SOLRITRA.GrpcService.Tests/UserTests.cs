/*
 * Exercises the user service end to end through the shared app fixture. Each test seeds rows with
 * app.Db, signs in accounts of chosen roles to get tokens, and calls user.RpcUser methods by name
 * through Users. It then checks either the reply or the row read back from the database. Refused
 * authorization shows up as an RpcException status code, while business failures come back inside
 * the reply's Error. Fresh GUIDs and emails keep rows apart from other tests sharing the "app"
 * collection's fixture.
 */
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class UserTests(AppFixture app)
{
    /// <summary>
    /// Fixes the service name so callers pass only the method; a null token is how the test below
    /// makes an unauthenticated call.
    /// </summary>
    Task<TResp> Users<TReq, TResp>(string method, TReq req, string token) where TReq : class, Google.Protobuf.IMessage<TReq>, new()
        where TResp : class, Google.Protobuf.IMessage<TResp>, new() => app.Call<TReq, TResp>("user.RpcUser", method, req, token);

    [Fact]
    public async Task UsersAreUpdatedReadListedAndDeletedByTheRolesTheAttributesName()
    {
        // Saved before sign-in so the resident can be tied to it and GetUserById can report its
        // name.
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Torre Norte", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (userToken, resident) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var id = new UserLookupModel { UserId = resident.UserId.ToString() };

        var update = await Users<UserRequest, UserResponse>("UpdateUser", new() { UserId = id.UserId, FirstName = "Rosa", Occupation = "Chef" }, userToken);
        Assert.True(update.IsOk, update.Error?.Message);
        var got = await Users<UserLookupModel, UserRequest>("GetUserById", id, admin);
        // Fields left empty in the update request do not overwrite stored values, so the last name
        // keeps its sign-in value.
        Assert.Equal(("Rosa", "Test", "Chef", "Torre Norte", resident.Email), (got.FirstName, got.LastName, got.Occupation, got.ResidenceName, got.Email));
        Assert.Equal([AccountRoleModel.User], got.Role);
        // A user edits no other account, nor their own roles or status; staff do.
        var (_, other) = await app.SignIn(AccountRoleModel.User);
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() =>
            Users<UserRequest, UserResponse>("UpdateUser", new() { UserId = other.UserId.ToString(), FirstName = "Otro" }, userToken))).StatusCode);
        // A plain user asking for a new role and status still gets IsOk; the service drops those
        // fields instead of refusing, so only the stored row shows the effect.
        var promote = new UserRequest { UserId = id.UserId, Status = StatusModel.Inactivo, Role = { AccountRoleModel.SuperAdministrator } };
        Assert.True((await Users<UserRequest, UserResponse>("UpdateUser", promote, userToken)).IsOk);
        var stored = app.Db(db => db.Users.Find(resident.UserId));
        // The refused update on the other account wrote nothing, so its first name is unchanged.
        Assert.Equal((StatusModel.Active, "User"), (stored.Status, app.Db(db => db.Users.Find(other.UserId).FirstName)));
        Assert.Equal([AccountRoleModel.User], stored.Role);
        Assert.True((await Users<UserRequest, UserResponse>("UpdateUser", promote, admin)).IsOk);
        Assert.True((await Users<UserRequest, UserResponse>("UpdateUser", new() { UserId = id.UserId, LastName = "Paz" }, admin)).IsOk); // keeps the roles
        stored = app.Db(db => db.Users.Find(resident.UserId));
        Assert.Equal(StatusModel.Inactivo, stored.Status);
        Assert.Equal([AccountRoleModel.SuperAdministrator], stored.Role);
        Assert.Contains((await Users<Empty, UsersList>("GetAllUsers", new(), admin)).Items, u => u.UserId == id.UserId);
        // Only the resident is tied to this residence, so the list holds exactly that id; an
        // unknown residence yields an error reply rather than an empty list.
        Assert.Equal([id.UserId], (await Users<ResidenceUserLookupModel, UsersList>("GetAllResidentUsers",
            new() { ResidenceId = residence.ResidenceId.ToString() }, admin)).Items.Select(u => u.UserId));
        Assert.Equal("Registro no encontrado", (await Users<ResidenceUserLookupModel, UsersList>("GetAllResidentUsers",
            new() { ResidenceId = Guid.NewGuid().ToString() }, admin)).Error.Message);

        Assert.Equal(StatusCode.Unauthenticated, (await Assert.ThrowsAsync<RpcException>(() => Users<Empty, UsersList>("GetAllUsers", new(), null))).StatusCode);
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => Users<UserLookupModel, UserResponse>("DeleteUser", id, userToken))).StatusCode);
        Assert.True((await Users<UserLookupModel, UserResponse>("DeleteUser", id, admin)).IsOk);
        Assert.Null(app.Db(db => db.Users.Find(resident.UserId)));
    }

    [Fact]
    public async Task SignUpGivesOnlyTheResidentRoleWhileStaffGiveAnyRole()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.Administrator);
        // Inserts with a unique email and reads back the roles actually stored, so the test
        // compares what was saved rather than what was asked.
        async Task<List<AccountRoleModel>> SignUp(string token, params AccountRoleModel[] roles)
        {
            var email = $"{Guid.NewGuid():N}@test.local";
            var r = await Users<UserRequest, UserResponse>("InsertUser", new() { FirstName = "Eva", LastName = "Paz", Email = email, PhoneNumber = "+56911112222", Role = { roles } }, token);
            Assert.True(r.IsOk, r.Error?.Message);
            return app.Db(db => db.Users.Single(u => u.Email == email).Role);
        }
        // Anonymous sign-up asking for SuperAdministrator and User is stored with User alone.
        Assert.Equal([AccountRoleModel.User], await SignUp(null, AccountRoleModel.SuperAdministrator, AccountRoleModel.User));
        Assert.Equal([AccountRoleModel.SecurityGuard], await SignUp(admin, AccountRoleModel.SecurityGuard));
    }
}
