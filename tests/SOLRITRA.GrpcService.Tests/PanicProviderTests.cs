/*
 * Integration tests for the panic-alert and service-provider gRPC services, using the shared
 * fixture. The main panic test seeds a residence, a resident who owns a unit, a guard with both a
 * device token and a phone, and a guard with only a phone. It then checks the push and WhatsApp
 * messages that the fixture records under the "fcm" and "whatsapp" channels. It goes on to check
 * listing order, deletion, and what the guards still see after the resident's user is deleted. The
 * other tests cover a resident without a unit in that residence, and the unique-name and
 * partial-update rules for service providers.
 */
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class PanicProviderTests(AppFixture app)
{
    [Fact]
    public async Task APanicIsStoredPushedToTheGuardsListedNewestFirstAndDeleted()
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Panic Park", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        var (residentToken, resident) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var (guardToken, guard) = await app.SignIn(AccountRoleModel.SecurityGuard, residence.ResidenceId);
        // A second guard, used only to check that a guard without a device token still gets a
        // WhatsApp message.
        var (_, phoneOnlyGuard) = await app.SignIn(AccountRoleModel.SecurityGuard, residence.ResidenceId);
        // A neighbour in the same residence, used to send an alert in the resident's name.
        var (neighbourToken, _) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var (adminToken, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        app.Db(db =>
        {
            // Phone only, with no device token, so only a WhatsApp message is expected for this
            // guard.
            db.Users.Find(phoneOnlyGuard.UserId).PhoneNumber = "+56955550002"; // no device token
            db.Users.Find(guard.UserId).DeviceToken = "guard-device";
            db.Users.Find(guard.UserId).PhoneNumber = "+56955550001";
            // The unit's prefix, floor and number are what the alert shows as "A-3-301", joined
            // with dashes.
            db.Units.Add(new Unit { UnitId = Guid.NewGuid(), UserId = resident.UserId, ResidenceId = residence.ResidenceId, UnitPrefix = "A", UnitFloorNumber = "3", UnitNumber = "301", DateCreated = DateTime.Now });
            return db.SaveChanges();
        });
        var request = new PanicRequest { ResidenceId = residence.ResidenceId.ToString(), User = resident.UserId.ToString() };
        // The request names the resident as its user but is sent with the neighbour's token. It is
        // refused with a PermissionDenied RpcException.
        var inAnothersName = await Assert.ThrowsAsync<Grpc.Core.RpcException>(() => app.Call<PanicRequest, PanicResponse>("panic.RpcPanic", "InsertPanic", request, neighbourToken));
        Assert.Equal(Grpc.Core.StatusCode.PermissionDenied, inAnothersName.StatusCode);

        var first = await app.Call<PanicRequest, PanicResponse>("panic.RpcPanic", "InsertPanic", request, residentToken);
        Assert.True(first.IsOk, first.Error?.Message);
        Assert.Equal("Tu Alerta de Pánico se envió al guardia.", first.Response);
        var push = await app.Received("fcm", "guard-device");
        // The push to the guard's device carries the unit label as its body.
        Assert.Equal(("USER ENVIÓ ALERTA DE PÁNICO", "A-3-301"), (push?.Title, push?.Body));
        Assert.NotNull(await app.Received("whatsapp", "+56955550001"));
        Assert.NotNull(await app.Received("whatsapp", "+56955550002"));
        // A second alert, so that the listing has two items to check for order.
        await app.Call<PanicRequest, PanicResponse>("panic.RpcPanic", "InsertPanic", request, residentToken);

        var lookup = new PanicLookupModel { ResidenceId = residence.ResidenceId.ToString() };
        var list = await app.Call<PanicLookupModel, PanicsList>("panic.RpcPanic", "GetAllPanics", lookup, guardToken);
        Assert.Equal(2, list.Items.Count);
        // Newest first: the first item's creation time is not earlier than the second's.
        Assert.True(DateTime.Parse(list.Items[0].DateCreated) >= DateTime.Parse(list.Items[1].DateCreated));
        // The list shows the user's display name and the unit label rather than ids.
        Assert.Equal(("User Test", "A-3-301"), (list.Items[0].User, list.Items[0].UnitId));

        lookup.PanicId = list.Items[0].PanicId;
        Assert.True((await app.Call<PanicLookupModel, PanicResponse>("panic.RpcPanic", "DeletePanic", lookup, adminToken)).IsOk);
        var again = await app.Call<PanicLookupModel, PanicResponse>("panic.RpcPanic", "DeletePanic", lookup, adminToken);
        // A second delete of the same id reports the not-found message in the reply's Error.
        Assert.Equal("Registro no encontrado. Id de solicitud inválido.", again.Error.Message);
        Assert.Single((await app.Call<PanicLookupModel, PanicsList>("panic.RpcPanic", "GetAllPanics", lookup, guardToken)).Items);

        // the resident, no longer owning the unit, is deleted: the guards still see the alert
        app.Db(db => { db.Units.Single(u => u.UserId == resident.UserId).UserId = null; return db.SaveChanges(); });
        Assert.True((await app.Call<UserLookupModel, UserResponse>("user.RpcUser", "DeleteUser", new() { UserId = resident.UserId.ToString() }, adminToken)).IsOk);
        var left = Assert.Single((await app.Call<PanicLookupModel, PanicsList>("panic.RpcPanic", "GetAllPanics", lookup, guardToken)).Items);
        // The remaining alert keeps its unit label, and its User field is a single space once the
        // user is gone.
        Assert.Equal(("A-3-301", " "), (left.UnitId, left.User));
    }

    [Fact]
    public async Task APanicFromAResidentWithoutAUnitInThatResidenceReachesNoGuard()
    {
        // The residence has no name. Only its id matters for this check.
        var residence = new Residence { ResidenceId = Guid.NewGuid(), DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        var (token, resident) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var elsewhere = new Residence { ResidenceId = Guid.NewGuid(), DateCreated = DateTime.Now };
        app.Db(db =>
        {
            db.Residences.Add(elsewhere);
            // The resident's only unit is in a different residence.
            db.Units.Add(new Unit { UnitId = Guid.NewGuid(), UserId = resident.UserId, ResidenceId = elsewhere.ResidenceId, DateCreated = DateTime.Now });
            return db.SaveChanges();
        });
        var reply = await app.Call<PanicRequest, PanicResponse>("panic.RpcPanic", "InsertPanic",
            new PanicRequest { ResidenceId = residence.ResidenceId.ToString(), User = resident.UserId.ToString() }, token);
        // The refusal comes back as the reply's Response text, not as an Error.
        Assert.Equal("Lo siento, no tienes una propiedad en la residencia", reply.Response);
        // No alert row is stored for the residence.
        Assert.Empty(app.Db(db => db.Panics.Where(p => p.ResidenceId == residence.ResidenceId).ToList()));
    }

    [Fact]
    public async Task ServiceProvidersHaveAUniqueCompanyNameAndKeepWhatAnUpdateLeavesOut()
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Prov Park", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        var (admin, _) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        // The Guid suffix keeps the company name unique, because a repeated name is refused. The
        // logo bytes are plain text so the round trip can be compared as a string.
        var provider = new SerProviderRequest { CompanyName = "Gasfiter Ltda " + Guid.NewGuid(), Description = "Plumbing", PhoneNumber = "+5622",
            Price = "10000", ResidenceId = residence.ResidenceId.ToString(), Logo = Google.Protobuf.ByteString.CopyFromUtf8("png") };
        Assert.True((await app.Call<SerProviderRequest, SerProviderResponse>("serprovider.RpcSerProvider", "InsertSerProvider", provider, admin)).IsOk);
        // Sending the identical request again is refused with a message in the reply's Error.
        var duplicate = await app.Call<SerProviderRequest, SerProviderResponse>("serprovider.RpcSerProvider", "InsertSerProvider", provider, admin);
        Assert.Equal("Proveedor de servicio ya existe.", duplicate.Error.Message);

        var all = await app.Call<ResSerProviderLookupModel, SerProvidersList>("serprovider.RpcSerProvider", "GetAllSerProviders",
            new ResSerProviderLookupModel { ResidenceId = residence.ResidenceId.ToString() }, admin);
        var id = Assert.Single(all.Items).SerProviderId;
        // The listing joins the residence name and returns the logo bytes unchanged.
        Assert.Equal(("Prov Park", "png"), (all.Items[0].Residence.ResidenceName, all.Items[0].Logo.ToStringUtf8()));

        var (resident, _) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var byResident = await Assert.ThrowsAsync<Grpc.Core.RpcException>(() => app.Call<SerProviderRequest, SerProviderResponse>("serprovider.RpcSerProvider",
            "UpdateSerProvider", new SerProviderRequest { SerProviderId = id, Description = "Closed" }, resident));
        // A resident's update is refused with a PermissionDenied RpcException.
        Assert.Equal(Grpc.Core.StatusCode.PermissionDenied, byResident.StatusCode);
        Assert.True((await app.Call<SerProviderRequest, SerProviderResponse>("serprovider.RpcSerProvider", "UpdateSerProvider",
            new SerProviderRequest { SerProviderId = id, Description = "Plumbing and gas" }, admin)).IsOk);
        var lookup = new SerProviderLookupModel { SerProviderId = id };
        var got = await app.Call<SerProviderLookupModel, SerProviderRequest>("serprovider.RpcSerProvider", "GetSerProviderById", lookup, admin);
        // The update sent only a description, so the company name and price are unchanged.
        Assert.Equal((provider.CompanyName, "Plumbing and gas", "10000"), (got.CompanyName, got.Description, got.Price));

        Assert.True((await app.Call<SerProviderLookupModel, SerProviderResponse>("serprovider.RpcSerProvider", "DeleteSerProvider", lookup, admin)).IsOk);
        // After the delete, a lookup reports 404 in the reply.
        Assert.Equal(404, (await app.Call<SerProviderLookupModel, SerProviderRequest>("serprovider.RpcSerProvider", "GetSerProviderById", lookup, admin)).Error.Code);
    }
}
