namespace SOLRITRA.Utility.Models
{
    /// <summary>Input of SendEmail.Email.</summary>
    public class SendEmailVM
    {
        public string Name { get; set; }
        public Guid UserId { get; set; }
        public int Otp { get; set; }
        public string Email { get; set; }
        public OtpPurpose Purpose { get; set; }
        public OtpType Type { get; set; }
        public string Handlebars { get; set; }
    }
}
