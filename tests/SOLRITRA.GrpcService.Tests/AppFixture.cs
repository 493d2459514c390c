using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.HashPassword;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

/// <summary>Hosts the program as Program.cs joins it, on a fresh test database in the local PostgreSQL.</summary>
public class AppFixture : IDisposable
{
    public static readonly string Database = Environment.GetEnvironmentVariable("SOLRITRA_TEST_DB") ?? "solritra_test";
    public static readonly string ConnectionString =
        $"Host=localhost;Port=5432;Database={Database};Username=postgres;Password=postgres";

    public WebApplicationFactory<Program> Factory { get; }
    public GrpcChannel Channel { get; }

    public AppFixture()
    {
        using (var conn = new NpgsqlConnection("Host=localhost;Port=5432;Database=postgres;Username=postgres;Password=postgres"))
        {
            conn.Open();
            using var cmd = new NpgsqlCommand($"DROP DATABASE IF EXISTS {Database} WITH (FORCE)", conn);
            cmd.ExecuteNonQuery();
        }
        Factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b =>
            b.UseSetting("ConnectionStrings:DefaultConnection", ConnectionString));
        Channel = GrpcChannel.ForAddress(Factory.Server.BaseAddress,
            new GrpcChannelOptions { HttpHandler = Factory.Server.CreateHandler() });
    }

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
        var rpc = new Method<TRequest, TResponse>(MethodType.Unary, service, method,
            Marshallers.Create(r => r.ToByteArray(), b => new MessageParser<TRequest>(() => new TRequest()).ParseFrom(b)),
            Marshallers.Create(r => r.ToByteArray(), b => new MessageParser<TResponse>(() => new TResponse()).ParseFrom(b)));
        var headers = new Metadata();
        if (token != null) headers.Add("Authorization", "Bearer " + token);
        return await Channel.CreateCallInvoker().AsyncUnaryCall(rpc, null, new CallOptions(headers), request);
    }

    public void Dispose()
    {
        Channel.Dispose();
        Factory.Dispose();
    }
}

[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture> { }
