using SOLRITRA.Utility.Models;

namespace WhatsAppSender
{
    /// <summary>Input of WhatsAppService.WhatsApp: an OTP message to a phone number.</summary>
    public class SendWhatsAppVM
    {
        public string Name { get; set; }
        public Guid UserId { get; set; }
        public int Otp { get; set; }
        public string PhoneNumber { get; set; }
        public OtpPurpose Purpose { get; set; }
        public OtpType Type { get; set; }
        public string Template { get; set; }
        public string Handlebars { get; set; }
    }
}
