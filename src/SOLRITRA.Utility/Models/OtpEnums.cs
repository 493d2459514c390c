global using EmailPurpose = SOLRITRA.Utility.Models.OtpPurpose;

namespace SOLRITRA.Utility.Models
{
    /// <summary>OtpTracker.Purpose; EmailPurpose is the same type (global alias above).</summary>
    public enum OtpPurpose
    {
        AccountActivation = 1,
        AccountRegistrationGuestUser = AccountActivation,
    }

    /// <summary>OtpTracker.IsSendBy.</summary>
    public enum OtpType
    {
        RegisterOtp = 1,
    }
}
