/*
 * Starts the program in-process with WebApplicationFactory on a freshly dropped test database.
 * Alongside it runs a local stub HTTP server that logs outgoing messages, and the server's
 * settings are pointed at it. Tests make unary gRPC calls with Call, create a user and get a
 * bearer token with SignIn, query through a scoped AppDbContext with Db, and poll the stub's log
 * with Received. One instance is shared by every class in the "app" collection, so the database is
 * dropped once per run, not once per test.
 */
using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Builder;
using Npgsql;
using SOLRITRA.Stubs;
using System.Text.Json.Nodes;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.HashPassword;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

/// <summary>Hosts the program as Program.cs joins it, on a fresh test database in the local PostgreSQL.</summary>
public class AppFixture : IDisposable
{
    /// <summary>
    /// SOLRITRA_TEST_DB overrides the database name, and it is used both in the connection string
    /// and in the DROP statement.
    /// </summary>
    public static readonly string Database = Environment.GetEnvironmentVariable("SOLRITRA_TEST_DB") ?? "solritra_test";
    public static readonly string ConnectionString =
        $"Host=localhost;Port=5432;Database={Database};Username=postgres;Password=postgres";

    public WebApplicationFactory<Program> Factory { get; }
    /// <summary>The stand-in for FCM, WhatsApp and Stripe, on a free port; the server's settings point at it.</summary>
    public WebApplication Stub { get; }
    public IReadOnlyList<StubMessage> StubMessages => Stub.Services.GetRequiredService<MessageLog>().All();
    public GrpcChannel Channel { get; }

    public AppFixture()
    {
        // Connects to the maintenance database, because PostgreSQL can't drop the database a
        // session is connected to. WITH (FORCE) ends other sessions on it. Nothing here creates
        // the database again.
        using (var conn = new NpgsqlConnection("Host=localhost;Port=5432;Database=postgres;Username=postgres;Password=postgres"))
        {
            conn.Open();
            using var cmd = new NpgsqlCommand($"DROP DATABASE IF EXISTS {Database} WITH (FORCE)", conn);
            cmd.ExecuteNonQuery();
        }
        // Port 0 lets the OS pick a free port, and Urls.First() then reads the address that was
        // actually bound.
        Stub = StubServer.StartAsync("http://127.0.0.1:0").GetAwaiter().GetResult();
        var stubUrl = Stub.Urls.First();
        // The credentials file is copied, and its token_uri is pointed at the stub's /token. The
        // copy is named after the database so runs that use different databases don't overwrite
        // each other's file.
        var credentials = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Utility", "autorizacion.json")));
        credentials["token_uri"] = stubUrl + "/token";
        var credentialsFile = Path.Combine(Path.GetTempPath(), $"autorizacion-{Database}.json");
        File.WriteAllText(credentialsFile, credentials.ToJsonString());
        Factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b
            .UseSetting("ConnectionStrings:DefaultConnection", ConnectionString)
            .UseSetting("Firebase:SendUrl", stubUrl + "/v1/projects/solritra-local/messages:send")
            .UseSetting("Firebase:CredentialsFile", credentialsFile)
            .UseSetting("WhatsApp:ApiUrl", stubUrl + "/whatsapp")
            .UseSetting("Stripe:ApiBase", stubUrl));
        // Uses the test server's in-memory handler, so calls never open a real network socket.
        Channel = GrpcChannel.ForAddress(Factory.Server.BaseAddress,
            new GrpcChannelOptions { HttpHandler = Factory.Server.CreateHandler() });
    }

    /// <summary>Waits up to five seconds for the stand-in to receive a message on the channel ("fcm", "whatsapp", "stripe") to the recipient.</summary>
    public async Task<StubMessage> Received(string channel, string recipient)
    {
        // Up to 50 tries, 100 ms apart, which is about five seconds. LastOrDefault returns the
        // most recent matching message.
        for (var i = 0; i < 50; i++, await Task.Delay(100))
        {
            var m = Stub.Services.GetRequiredService<MessageLog>().All().LastOrDefault(x => x.Channel == channel && x.Recipient == recipient);
            if (m != null) return m;
        }
        return null;
    }

    /// <summary>
    /// A new DI scope per call gives a fresh AppDbContext, so each query sees saved data and
    /// nothing stays tracked between calls.
    /// </summary>
    public T Db<T>(Func<AppDbContext, T> query)
    {
        using var scope = Factory.Services.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<AppDbContext>());
    }

    /// <summary>Calls a unary RPC with the server's own message classes.</summary>
    public async Task<TResponse> Call<TRequest, TResponse>(string service, string method, TRequest request, string token = null)
        where TRequest : class, IMessage<TRequest>, new()
        where TResponse : class, IMessage<TResponse>, new()
    {
        // Builds the method descriptor by hand, with marshallers from ToByteArray and
        // MessageParser. Any pair of message classes can then call an RPC by service and method
        // name, without generated client classes.
        var rpc = new Method<TRequest, TResponse>(MethodType.Unary, service, method,
            Marshallers.Create(r => r.ToByteArray(), b => new MessageParser<TRequest>(() => new TRequest()).ParseFrom(b)),
            Marshallers.Create(r => r.ToByteArray(), b => new MessageParser<TResponse>(() => new TResponse()).ParseFrom(b)));
        var headers = new Metadata();
        // The header is added only when a token is given. Calls made without one are expected to
        // fail as Unauthenticated.
        if (token != null) headers.Add("Authorization", "Bearer " + token);
        // A status other than OK surfaces as an RpcException, which the tests' Denied checks.
        return await Channel.CreateCallInvoker().AsyncUnaryCall(rpc, null, new CallOptions(headers), request);
    }

    /// <summary>Stores an active user with the role (password "Secret-123") and signs in through the RPC that accepts the role (app for Administrator/SecurityGuard, else web).</summary>
    public async Task<(string Token, User User)> SignIn(AccountRoleModel role, Guid? residenceId = null)
    {
        // A random email keeps every user unique. The user holds the single given role, and its
        // password is stored only as a hash.
        var user = new User { UserId = Guid.NewGuid(), FirstName = role.ToString(), LastName = "Test", Email = $"{Guid.NewGuid():N}@test.local", PhoneNumber = "+56900000000",
            DOB = "", Status = StatusModel.Active, Role = [role], PasswordHash = PasswordHasherRegistry.GenerateHash("Secret-123"), ResidenceId = residenceId, DateCreated = DateTime.Now };
        Db(db => { db.Users.Add(user); return db.SaveChanges(); });
        var req = new AuthenticationRequest { Email = user.Email, Password = "Secret-123" };
        // Administrator and SecurityGuard sign in through AppUserAuthenticate, and every other
        // role through Authenticate. Each returns its own response type carrying AccessToken.
        var token = role is AccountRoleModel.Administrator or AccountRoleModel.SecurityGuard
            ? (await Call<AuthenticationRequest, AppAuthenticationResponse>("authentication.RpcAuthentication", "AppUserAuthenticate", req)).AccessToken
            : (await Call<AuthenticationRequest, AuthenticationResponse>("authentication.RpcAuthentication", "Authenticate", req)).AccessToken;
        return (token, user);
    }

    /// <summary>
    /// Disposes the channel first, then the hosted program, then stops the stub, which the
    /// program's settings point at.
    /// </summary>
    public void Dispose()
    {
        Channel.Dispose();
        Factory.Dispose();
        Stub.StopAsync().GetAwaiter().GetResult();
    }
}

/// <summary>
/// xUnit creates one AppFixture for all classes marked [Collection("app")] and runs the tests in
/// that collection one at a time.
/// </summary>
[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture> { }
