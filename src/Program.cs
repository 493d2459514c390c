using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;

// The code writes DateTime.Now into timestamp-without-time-zone columns.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddGrpc();
builder.Services.AddDbContext<AppDbContext>(options => options
    .UseNpgsql(builder.Configuration.GetConnectionString("DefaultConnection"))
    .UseSnakeCaseNamingConvention()
    .UseLazyLoadingProxies());

var app = builder.Build();
SOLRITRA.GrpcService.Utility.SendNotification.Configure(app.Configuration); // Firebase:*, Stripe:* settings
WhatsAppSender.WhatsAppService.Configure(app.Configuration);              // WhatsApp:ApiUrl

using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.Migrate();
}

app.MapGet("/", () => "gRPC endpoints only: use a gRPC client.");

app.Run();

public partial class Program { }
