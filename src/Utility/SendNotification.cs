using System.Net.Http.Headers;
using System.Text;
using Google.Apis.Auth.OAuth2;
using Newtonsoft.Json;

namespace SOLRITRA.GrpcService.Utility
{
    public class SendNotification
    {
        private const string FcmUrl = "https://fcm.googleapis.com/v1/projects/<FCM_PROJECT_ID>/messages:send";

        public async Task<string> GetAccessToken()
        {
            string credentialPath = "Utility/autorizacion.json";
            GoogleCredential credential = GoogleCredential.FromFile(credentialPath)
                .CreateScoped(new[] { "https://www.googleapis.com/auth/firebase.messaging" });
            return await ((ITokenAccess)credential.UnderlyingCredential).GetAccessTokenForRequestAsync();
        }

        public async Task<bool> HitNotification(string deviceId, string title, string body)
        {
            try
            {
                string accessToken = await GetAccessToken();
                var data = new
                {
                    message = new
                    {
                        token = deviceId,
                        notification = new { title = title.ToUpper(), body = body.ToUpper() },
                        data = new { click_action = "FLUTTER_NOTIFICATION_CLICK", id = "1", status = "done" },
                        android = new { priority = "high" },
                        apns = new
                        {
                            headers = new { apns_priority = "10" },
                            payload = new
                            {
                                aps = new
                                {
                                    alert = new { title = title.ToUpper(), body = body.ToUpper() },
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
                    var request = new HttpRequestMessage(HttpMethod.Post, FcmUrl) { Content = content };
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    HttpResponseMessage response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Notification sent successfully.");
                        return true;
                    }

                    string errorResponse = await response.Content.ReadAsStringAsync();
                    Console.WriteLine($"Error sending notification: {response.StatusCode} - {errorResponse} - {deviceId}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception occurred: " + ex.Message);
                return false;
            }
        }
    }
}
