namespace SOLRITRA.Utility.Models
{
    /// <summary>A user's Firebase push token and the app it belongs to.</summary>
    public class FirebaseTokenReq
    {
        public Guid FirebaseTokenReqId { get; set; }
        public Guid? UserId { get; set; }
        public string FirebaseDeviceToken { get; set; }
        public string ApplicationType { get; set; }
    }
}
