// STAND-IN FOR OUTSIDE SERVICES (not a real service, for local runs and tests only).
//
// This small program stands in for the three outside services that the back end calls and that cannot be reached here:
//   - Firebase Cloud Messaging: the OAuth2 token endpoint to which the service-account credential posts its signed
//     JWT assertion (POST /token, the token_uri of src/Utility/autorizacion.json), and the FCM v1 send
//     (POST /v1/projects/{project}/messages:send, setting Firebase:SendUrl);
//   - the WhatsApp API (POST /whatsapp/messages, setting WhatsApp:ApiUrl = http://localhost:5080/whatsapp), JSON
//     { "to": phone, "title": text, "body": text, "document": optional file path } answered { "id", "status": "accepted" };
//   - Stripe payment intents (POST /v1/payment_intents, setting Stripe:ApiBase): it answers a payment_intent object whose
//     status is always unpaid ("requires_payment_method"), never "succeeded".
// Each message it receives (channel, recipient, title, body) is written as one line to its output and kept in memory:
//   GET /messages            all of them as JSON (filters: ?channel=fcm|whatsapp|stripe&to=recipient)
//
// Start from the command line: dotnet run --project stubs            (http://localhost:5080)
//                              dotnet run --project stubs -- urls=http://localhost:5099
// Start in-process (tests):    WebApplication stub = await SOLRITRA.Stubs.StubServer.StartAsync("http://localhost:5080");
//                              ... poll GET {url}/messages, or stub.Services.GetRequiredService<MessageLog>().All() ...
//                              await stub.StopAsync(); await stub.DisposeAsync();
// The class is in a namespace (no global Program), so one test project can reference both the server and this stand-in.

using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SOLRITRA.Stubs
{
    /// <summary>One message received by the stand-in.</summary>
    public record StubMessage(string Channel, string Recipient, string Title, string Body, DateTime ReceivedAt);

    /// <summary>The messages received so far (singleton of the stand-in's services).</summary>
    public class MessageLog
    {
        private readonly ConcurrentQueue<StubMessage> _messages = new();

        public void Add(string channel, string recipient, string title, string body)
        {
            var message = new StubMessage(channel, recipient, title, body, DateTime.UtcNow);
            _messages.Enqueue(message);
            Console.WriteLine($"[stand-in] {channel} to={recipient} title={title} body={body}");
        }

        public IReadOnlyList<StubMessage> All() => _messages.ToArray();
    }

    public static class StubServer
    {
        public const string DefaultUrl = "http://localhost:5080";

        public static async Task Main(string[] args)
        {
            var url = args.Select(a => a.StartsWith("urls=") ? a["urls=".Length..] : a.StartsWith("--urls=") ? a["--urls=".Length..] : null)
                          .LastOrDefault(a => a != null) ?? DefaultUrl;
            var app = await StartAsync(url);
            Console.WriteLine($"[stand-in] Firebase/WhatsApp/Stripe stand-in listening on {url} (GET {url}/messages)");
            await app.WaitForShutdownAsync();
        }

        /// <summary>Builds and starts the stand-in on <paramref name="url"/> (e.g. "http://localhost:5080", or
        /// "http://127.0.0.1:0" for a free port: read the bound address from app.Urls). Returns the started app;
        /// stop it with StopAsync/DisposeAsync.</summary>
        public static async Task<WebApplication> StartAsync(string url)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                ContentRootPath = AppContext.BaseDirectory,
                ApplicationName = typeof(StubServer).Assembly.GetName().Name,
            });
            builder.Configuration.Sources.Clear(); // not the settings of a program that hosts it in-process
            builder.Logging.ClearProviders();
            builder.Services.AddSingleton<MessageLog>();
            var app = builder.Build();
            app.Urls.Clear();
            app.Urls.Add(url);
            Map(app);
            await app.StartAsync();
            return app;
        }

        private static readonly ConcurrentDictionary<string, bool> Tokens = new();

        private static void Map(WebApplication app)
        {
            app.MapGet("/", () => "Stand-in for Firebase Cloud Messaging, the WhatsApp API and Stripe. GET /messages lists what it received.");

            app.MapGet("/messages", (MessageLog log, string channel, string to) =>
                Results.Json(log.All().Where(m => (channel == null || m.Channel == channel) && (to == null || m.Recipient == to))));

            // OAuth2 token endpoint (token_uri of the service-account file): grant_type=jwt-bearer, assertion=<signed JWT>.
            app.MapPost("/token", async (HttpRequest request) =>
            {
                var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
                string assertion = form?["assertion"];
                if (string.IsNullOrEmpty(assertion) || assertion.Split('.').Length != 3)
                {
                    return Results.Json(new { error = "invalid_grant", error_description = "a JWT assertion is required" }, statusCode: 400);
                }
                var token = "stub-token-" + Guid.NewGuid().ToString("N");
                Tokens[token] = true;
                return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
            });

            // FCM v1 send.
            app.MapPost("/v1/projects/{project}/messages:send", async (string project, HttpRequest request, MessageLog log) =>
            {
                var auth = request.Headers.Authorization.ToString();
                if (!auth.StartsWith("Bearer ") || !Tokens.ContainsKey(auth["Bearer ".Length..]))
                {
                    return Results.Json(new { error = new { code = 401, message = "Request had invalid authentication credentials.", status = "UNAUTHENTICATED" } }, statusCode: 401);
                }
                JsonNode body;
                try { body = await JsonNode.ParseAsync(request.Body); }
                catch (JsonException) { body = null; }
                var message = body?["message"];
                if (message == null)
                {
                    return Results.Json(new { error = new { code = 400, message = "message is required", status = "INVALID_ARGUMENT" } }, statusCode: 400);
                }
                string recipient = Str(message["token"]) ?? Str(message["topic"]) ?? Str(message["condition"]);
                log.Add("fcm", recipient, Str(message["notification"]?["title"]), Str(message["notification"]?["body"]));
                return Results.Json(new { name = $"projects/{project}/messages/{Guid.NewGuid():N}" });
            });

            // WhatsApp API: { "to", "title", "body", "document" }.
            app.MapPost("/whatsapp/messages", async (HttpRequest request, MessageLog log) =>
            {
                JsonNode body;
                try { body = await JsonNode.ParseAsync(request.Body); }
                catch (JsonException) { body = null; }
                string to = Str(body?["to"]);
                if (string.IsNullOrWhiteSpace(to))
                {
                    return Results.Json(new { error = "\"to\" is required" }, statusCode: 400);
                }
                string text = Str(body["body"]);
                string document = Str(body["document"]);
                if (document != null)
                {
                    text = string.IsNullOrEmpty(text) ? "document: " + document : text + " | document: " + document;
                }
                log.Add("whatsapp", to, Str(body["title"]), text);
                return Results.Json(new { id = "wamid." + Guid.NewGuid().ToString("N"), status = "accepted" });
            });

            // Stripe: create a payment intent (form-encoded); always answered unpaid.
            app.MapPost("/v1/payment_intents", async (HttpRequest request, MessageLog log) =>
            {
                var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
                long.TryParse(form?["amount"].ToString(), out var amount);
                string currency = form?["currency"].ToString();
                string customer = form?["customer"].ToString();
                string paymentMethod = form?["payment_method"].ToString();
                string description = form?["description"].ToString();
                log.Add("stripe", customer, $"payment_intent {amount} {currency}".Trim(), description);
                return Results.Json(new Dictionary<string, object>
                {
                    ["id"] = "pi_stub_" + Guid.NewGuid().ToString("N")[..24],
                    ["object"] = "payment_intent",
                    ["amount"] = amount,
                    ["amount_received"] = 0,
                    ["currency"] = string.IsNullOrEmpty(currency) ? "usd" : currency,
                    ["customer"] = string.IsNullOrEmpty(customer) ? null : customer,
                    ["payment_method"] = string.IsNullOrEmpty(paymentMethod) ? null : paymentMethod,
                    ["description"] = string.IsNullOrEmpty(description) ? null : description,
                    ["on_behalf_of"] = null,
                    ["status"] = "requires_payment_method",
                    ["capture_method"] = "automatic",
                    ["confirmation_method"] = "automatic",
                    ["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    ["livemode"] = false,
                    ["metadata"] = new Dictionary<string, string>(),
                    ["last_payment_error"] = null,
                    ["client_secret"] = "pi_stub_secret",
                    ["payment_method_types"] = new[] { "card" },
                });
            });
        }

        private static string Str(JsonNode node) => node is JsonValue v && v.TryGetValue<string>(out var s) ? s : node?.ToJsonString();
    }
}
