using System.Net.Http.Json;
using SOLRITRA.Utility.Models;

namespace WhatsAppSender
{
    /// <summary>
    /// Sends WhatsApp messages through the WhatsApp API whose address is the setting WhatsApp:ApiUrl
    /// (set once at start by <see cref="Configure"/>). Contract: POST {ApiUrl}/messages with JSON
    /// { "to": phone, "title": text, "body": text, "document": file path (receipts only, else absent) };
    /// any 2xx answer means the API accepted the message.
    /// The notification methods are called without being awaited: they never throw.
    /// </summary>
    public static class WhatsAppService
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        private static IConfiguration _configuration;

        public static void Configure(IConfiguration configuration) => _configuration = configuration;

        /// <summary>A notice (title and body) to a phone.</summary>
        public static Task WhatsAppNotificaciones(string phone, string title, string body) =>
            TrySend(new WhatsAppMessage { To = phone, Title = title, Body = body });

        /// <summary>A receipt: <paramref name="filePath"/> is the receipt image's path (or the error text of its drawing).</summary>
        public static Task WhatsAppNotificacionesAccounts(string phone, string title, string filePath) =>
            TrySend(new WhatsAppMessage { To = phone, Title = title, Document = filePath });

        /// <summary>Sends the password-reset token; true when the API accepted it.</summary>
        public static async Task<bool> WhatsAppForgotPassword(string name, string token, string phone)
        {
            var (sent, _) = await TrySend(new WhatsAppMessage
            {
                To = phone,
                Title = "Restablecer contraseña",
                Body = $"Hola {name}, tu código para restablecer la contraseña es: {token}"
            });
            return sent;
        }

        /// <summary>Sends an OTP (vm.Handlebars is the rendered text) and returns its tracker; IsSend is true when the
        /// API accepted it, else Error tells why.</summary>
        public static async Task<OtpTracker> WhatsApp(SendWhatsAppVM vm)
        {
            var tracker = new OtpTracker
            {
                OtpTrackerId = Guid.NewGuid(),
                UserId = vm.UserId == Guid.Empty ? null : vm.UserId,
                Code = vm.Otp,
                FromEmail = "WhatsApp",
                ToEmail = vm.PhoneNumber,
                Purpose = vm.Purpose,
                IsSendBy = vm.Type,
                DateCreated = DateTime.Now,
                DateUpdated = DateTime.Now,
                CcList = null,
                Context = vm.Handlebars
            };
            var (sent, error) = await TrySend(new WhatsAppMessage
            {
                To = vm.PhoneNumber,
                Title = "Código de verificación",
                Body = string.IsNullOrEmpty(vm.Handlebars) ? $"Hola {vm.Name}, tu código es: {vm.Otp:D6}" : vm.Handlebars
            });
            tracker.IsSend = sent;
            tracker.Error = error;
            return tracker;
        }

        private static async Task<(bool Sent, string Error)> TrySend(WhatsAppMessage message)
        {
            try
            {
                var apiUrl = _configuration?["WhatsApp:ApiUrl"];
                if (string.IsNullOrWhiteSpace(apiUrl))
                {
                    return (false, "WhatsApp:ApiUrl is not set");
                }
                if (string.IsNullOrWhiteSpace(message.To))
                {
                    return (false, "no phone number");
                }
                using var response = await Client.PostAsJsonAsync(apiUrl.TrimEnd('/') + "/messages", message);
                if (response.IsSuccessStatusCode)
                {
                    return (true, null);
                }
                var answer = await response.Content.ReadAsStringAsync();
                Console.WriteLine($"Error sending WhatsApp message: {(int)response.StatusCode} - {answer} - {message.To}");
                return (false, $"{(int)response.StatusCode}: {answer}");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception sending WhatsApp message: " + ex.Message);
                return (false, ex.Message);
            }
        }

        private class WhatsAppMessage
        {
            [System.Text.Json.Serialization.JsonPropertyName("to")]
            public string To { get; set; }

            [System.Text.Json.Serialization.JsonPropertyName("title")]
            public string Title { get; set; }

            [System.Text.Json.Serialization.JsonPropertyName("body")]
            public string Body { get; set; }

            [System.Text.Json.Serialization.JsonPropertyName("document")]
            [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
            public string Document { get; set; }
        }
    }
}
