/*
 * Builds and runs the gRPC host. It sets up PostgreSQL access through AppDbContext, JWT bearer
 * authentication, scoped auth and repository services, and static settings for the notification
 * and WhatsApp senders. Before serving any requests, it applies pending database migrations in a
 * temporary scope, then adds the authentication and authorization middleware and maps every gRPC
 * service plus a plain HTTP root endpoint.
 */
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService;
using SOLRITRA.GrpcService.Authenticator;
using SOLRITRA.GrpcService.Context;

// The code writes DateTime.Now into timestamp-without-time-zone columns.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddGrpc();
// Registered as scoped, so each request gets its own context. Snake-case naming maps properties to
// column names such as account_month. Lazy-loading proxies require navigation properties to be
// virtual.
builder.Services.AddDbContext<AppDbContext>(options => options
    .UseNpgsql(builder.Configuration.GetConnectionString("DefaultConnection"))
    .UseSnakeCaseNamingConvention()
    .UseLazyLoadingProxies());

// Token settings and the user look-ups, one per request (it uses the request's AppDbContext).
builder.Services.AddScoped(sp =>
{
    // AuthConfig is created with the request's context first. The AuthConfig section is then bound
    // onto that same instance, so configured values sit on top of what the constructor set.
    var config = new AuthConfig(sp.GetRequiredService<AppDbContext>());
    sp.GetRequiredService<IConfiguration>().GetSection("AuthConfig").Bind(config);
    return config;
});
// Access tokens issued by JwtAuthenticationManager; role claims carry the [Authorize(Roles = ...)] names. No fallback policy.
builder.Services.AddAuthentication("Bearer").AddJwtBearer("Bearer", o =>
{
    var auth = builder.Configuration.GetSection("AuthConfig");
    // The token issuer must sign with the same AccessTokenSecret, Issuer and Audience, or
    // validation rejects the token.
    o.TokenValidationParameters = JwtAuthenticationManager.Parameters(auth["AccessTokenSecret"], auth["Issuer"], auth["Audience"]);
});
builder.Services.AddAuthorization();

builder.Services.AddScoped<SOLRITRA.GrpcService.Data.IFacilityBookingRepository, SOLRITRA.GrpcService.Data.FacilityBookingRepository>();
builder.Services.AddScoped<SOLRITRA.GrpcService.Services.CustomService.IMailService, SOLRITRA.GrpcService.Services.CustomService.MailService>();

var app = builder.Build();
// Both senders are set up from configuration after Build and before any request is handled.
SOLRITRA.GrpcService.Utility.SendNotification.Configure(app.Configuration); // Firebase:*, Stripe:* settings
WhatsAppSender.WhatsAppService.Configure(app.Configuration);              // WhatsApp:ApiUrl

// A scope is needed because AppDbContext is scoped and cannot be resolved from the root provider.
using (var scope = app.Services.CreateScope())
{
    // Applies every pending migration, such as codemembers, before the server starts listening. If
    // a migration fails, startup stops.
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.Migrate();
}

// Authentication must come before authorization, so the user and role claims exist when
// [Authorize] is checked.
app.UseAuthentication();
app.UseAuthorization();

app.MapGrpcService<SOLRITRA.GrpcService.Services.AuthenticationService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.UserService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.FacilityService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.SlotService>();
app.MapGrpcService<SOLRITRA.GrpcService.FacilityBookingService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.ComplaintService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.InquiryService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.PanicService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.ProviderService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.TechnicianService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.DashboardService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.ResidenceService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.BuildingService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.CheckpointService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.VisitorService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.AnnouncementService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.DocBannerService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.CommiteeService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.ManagementService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.AccountsService>();
app.MapGrpcService<SOLRITRA.GrpcService.Services.UnitService>();
// A plain HTTP GET that answers browsers and other non-gRPC callers with a text message.
app.MapGet("/", () => "gRPC endpoints only: use a gRPC client.");

// Blocks until the host shuts down.
app.Run();

public partial class Program { }
