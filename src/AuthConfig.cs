using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService
{
    /// <summary>Token settings (appsettings.json "AuthConfig") and two look-ups of a user's residence and unit; one per request.</summary>
    public class AuthConfig
    {
        private readonly AppDbContext _db;

        public AuthConfig(AppDbContext db) => _db = db;

        public string AccessTokenSecret { get; set; }
        public string AesSecret { get; set; }
        public int AccesTokenExpirationMinutes { get; set; }
        public string Issuer { get; set; }
        public string Audience { get; set; }
        public string RefreshTokenSecret { get; set; }
        public int RefreshTokenExpirationMinutes { get; set; }
        public string ForgotPasswordSecret { get; set; }
        public int ForgotPasswordExpirationMinutes { get; set; }
        public string StripeSecretKey { get; set; }
        public string ReceiptsFolder { get; set; } // accounts: folder of the payment receipt images (under it: RecibosPagos)

        /// <summary>The residence of the user, or null.</summary>
        public async Task<Residence> GetResidenceByUser(string userId)
        {
            var id = Guid.Parse(userId);
            return await _db.Users.Where(x => x.UserId == id).Select(x => x.Residence).FirstOrDefaultAsync();
        }

        /// <summary>The unit that the user owns or rents, or null.</summary>
        public async Task<Unit> GetUnitByUserId(string userId)
        {
            var id = Guid.Parse(userId);
            return await _db.Units.Where(x => x.UserId == id || x.Tenant == id).FirstOrDefaultAsync();
        }
    }
}
