/*
 * Sends push notifications through Firebase Cloud Messaging and creates Stripe payment intents,
 * both reading optional overrides from configuration stored statically by Configure.
 * HitNotification gets a fresh OAuth access token from a service-account file on every call. It
 * then builds one FCM v1 message with matching Android and APNs sections and posts it, returning
 * true or false instead of throwing. SendFireBaseNotification only fills the message's data map
 * before delegating. CreatePaymentIntent is static and shares nothing with the push path except
 * the configuration lookup.
 */
using System.Net.Http.Headers;
using System.Text;
using Google.Apis.Auth.OAuth2;
using Newtonsoft.Json;
using PaymentIntent = Stripe.PaymentIntent;

namespace SOLRITRA.GrpcService.Utility
{
    public class SendNotification
    {
        private const string FcmUrl = "https://fcm.googleapis.com/v1/projects/<FCM_PROJECT_ID>/messages:send";
        private const string StripeApiBase = "https://api.stripe.com";

        /// <summary>
        /// Shared by all instances and static methods; until Configure runs, every setting reads as
        /// null and the built-in defaults apply.
        /// </summary>
        private static IConfiguration _configuration;

        /// <summary>Called once at start (Program.cs): the settings Firebase:SendUrl, Firebase:CredentialsFile,
        /// Stripe:ApiBase and Stripe:Currency are read from here.</summary>
        public static void Configure(IConfiguration configuration) => _configuration = configuration;

        private static string Setting(string key)
        {
            var value = _configuration?[key];
            // Blank or whitespace values count as unset, so an empty setting falls back to the
            // default instead of producing an empty URL or path.
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }

        // A relative path is taken from the working directory (the project folder under `dotnet run`), else from
        // the program's own folder (the file is copied to the output).
        private static string CredentialsFile(string path)
        {
            if (Path.IsPathRooted(path) || File.Exists(path))
            {
                return path;
            }
            var besideProgram = Path.Combine(AppContext.BaseDirectory, path);
            // When neither location has the file, the original path is returned unchanged so that
            // GoogleCredential.FromFile reports the missing file itself.
            return File.Exists(besideProgram) ? besideProgram : path;
        }

        public async Task<string> GetAccessToken()
        {
            string credentialPath = CredentialsFile(Setting("Firebase:CredentialsFile") ?? "Utility/autorizacion.json");
            // A new credential and token are created for every notification; nothing is cached
            // between calls.
            GoogleCredential credential = GoogleCredential.FromFile(credentialPath)
                .CreateScoped(new[] { "https://www.googleapis.com/auth/firebase.messaging" });
            return await ((ITokenAccess)credential.UnderlyingCredential).GetAccessTokenForRequestAsync();
        }

        public async Task<bool> HitNotification(string deviceId, string title, string body, Dictionary<string, string> extraData = null)
        {
            try
            {
                string accessToken = await GetAccessToken();
                // Title and body are upper-cased and repeated in the APNs alert. When no extraData
                // is given, a fixed default data map is sent, and FCM requires every data value to
                // be a string.
                var data = new
                {
                    message = new
                    {
                        token = deviceId,
                        notification = new { title = title?.ToUpper(), body = body?.ToUpper() },
                        data = extraData ?? (object)new { click_action = "FLUTTER_NOTIFICATION_CLICK", id = "1", status = "done" },
                        android = new { priority = "high" },
                        apns = new
                        {
                            headers = new { apns_priority = "10" },
                            payload = new
                            {
                                aps = new
                                {
                                    alert = new { title = title?.ToUpper(), body = body?.ToUpper() },
                                    sound = "default"
                                }
                            }
                        }
                    }
                };

                using (var client = new HttpClient())
                {
                    string json = JsonConvert.SerializeObject(data);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    var request = new HttpRequestMessage(HttpMethod.Post, Setting("Firebase:SendUrl") ?? FcmUrl) { Content = content };
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    // A new HttpClient is created and disposed for each notification.
                    HttpResponseMessage response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Notification sent successfully.");
                        return true;
                    }

                    // The failure is only logged to the console along with the device token; the
                    // caller sees just false.
                    string errorResponse = await response.Content.ReadAsStringAsync();
                    Console.WriteLine($"Error sending notification: {response.StatusCode} - {errorResponse} - {deviceId}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing credentials file or a network error, is
                // swallowed here and becomes false.
                Console.WriteLine("Exception occurred: " + ex.Message);
                return false;
            }
        }

        /// <summary>A push about a residence (payments: type "Payment"), carrying the residence's icon, background,
        /// id, the type and the app it goes to in its data.</summary>
        public Task<bool> SendFireBaseNotification(string deviceToken, string title, string body, string iconPath, string backgroundPath, string residenceId, string type, string applicationType)
            => HitNotification(deviceToken, title, body, new Dictionary<string, string>
            {
                ["click_action"] = "FLUTTER_NOTIFICATION_CLICK", ["id"] = "1", ["status"] = "done", ["type"] = type ?? "", ["residenceId"] = residenceId ?? "",
                ["iconPath"] = iconPath ?? "", ["backgroundPath"] = backgroundPath ?? "", ["applicationType"] = applicationType ?? ""
            });

        /// <summary>Charges <paramref name="amount"/> to the customer's saved payment method on the residence's
        /// connected Stripe account (confirmed at once, off session). The caller reads Status ("succeeded" when paid).
        /// API base from Stripe:ApiBase (Stripe's own address when unset), currency from Stripe:Currency ("usd").</summary>
        public static async Task<PaymentIntent> CreatePaymentIntent(string stripeAccountId, string stripeSecretKey, decimal amount, string customerId, string paymentMethodId, string description)
        {
            var client = new Stripe.StripeClient(new Stripe.StripeClientOptions
            {
                ApiKey = stripeSecretKey,
                ApiBase = Setting("Stripe:ApiBase") ?? StripeApiBase
            });
            var options = new Stripe.PaymentIntentCreateOptions
            {
                Amount = (long)Math.Round(amount * 100m, MidpointRounding.AwayFromZero),
                Currency = Setting("Stripe:Currency") ?? "usd",
                Customer = customerId,
                PaymentMethod = paymentMethodId,
                Description = description,
                Confirm = true,
                OffSession = true
            };
            // An empty account id sends no Stripe-Account header, so the charge then runs on the
            // account that owns the secret key.
            var requestOptions = new Stripe.RequestOptions { StripeAccount = string.IsNullOrEmpty(stripeAccountId) ? null : stripeAccountId };
            // There is no try block, so errors from the Stripe call reach the caller as exceptions
            // instead of as a failed intent.
            return await new Stripe.PaymentIntentService(client).CreateAsync(options, requestOptions);
        }
    }
}
