namespace SOLRITRA.Utility.Models
{
    /// <summary>Table OtpTracker.</summary>
    public class OtpTracker
    {
        public Guid OtpTrackerId { get; set; }
        public string CcList { get; set; }
        public int Code { get; set; }
        public string Context { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public string Error { get; set; }
        public string FromEmail { get; set; }
        public bool IsExpired { get; set; }
        public bool IsSend { get; set; }
        public OtpType IsSendBy { get; set; }
        public OtpPurpose Purpose { get; set; }
        public string ToEmail { get; set; }
        public Guid? UserId { get; set; }
        public virtual User User { get; set; }
    }
}
