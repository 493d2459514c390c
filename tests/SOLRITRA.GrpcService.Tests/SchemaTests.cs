/*
 * Checks that starting the app fixture leaves a fully migrated database: EF Core reports no
 * pending migrations, and a raw Npgsql query of information_schema finds every expected table,
 * including the migrations history, in the public schema.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

[Collection("app")]
public class SchemaTests(AppFixture app)
{
    [Fact]
    public void StartMigratesAFreshDatabase()
    {
        Assert.Empty(app.Db(db => db.Database.GetPendingMigrations().ToList()));
        using var conn = new NpgsqlConnection(AppFixture.ConnectionString);
        conn.Open();
        using var cmd = new NpgsqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = 'public'", conn);
        var tables = new List<string>();
        using (var reader = cmd.ExecuteReader())
            while (reader.Read()) tables.Add(reader.GetString(0));
        // Names are matched exactly as stored, so the mixed-case __EFMigrationsHistory must keep
        // its casing.
        foreach (var t in new[] { "accounts", "users", "residences", "units", "visitors", "add_tenants", "technician_docs",
                     "unit_parkings", "facility_schedules", "__EFMigrationsHistory" })
            Assert.Contains(t, tables);
    }
}
