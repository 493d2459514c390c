/*
 * Builds and checks the HMAC-SHA256 JWTs used for sign-in, token refresh and password reset. Every
 * secret, lifetime, issuer and audience arrives with the request, so the class holds no state.
 * Authenticate puts the user id (as sub), the name and one claim per known role into the access
 * token, and only sub into the refresh token; AppAuthenticate repackages that result. RefreshToken
 * and IsResetToken validate against Parameters, which mirrors what Create signs, and then also
 * require sub to match the given user id.
 */
using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace SOLRITRA.GrpcService.Authenticator
{
    /// <summary>Issues and checks the JWTs: access (AccessTokenSecret), refresh (RefreshTokenSecret), password reset (ForgotPasswordSecret).</summary>
    public static class JwtAuthenticationManager
    {
        /// <summary>The [Authorize(Roles = ...)] name of each role.</summary>
        public static string RoleName(AccountRoleModel role) => role switch
        {
            AccountRoleModel.SuperAdministrator => "SuperAdministrator",
            AccountRoleModel.Administrator => "Administrator",
            AccountRoleModel.ManagementAdmin => "ManagementAdmin",
            AccountRoleModel.User => "User",
            AccountRoleModel.SecurityGuard => "SecurityGuard",
            AccountRoleModel.Technician => "Technician",
            AccountRoleModel.UnitAdmin => "UnitAdmin",
            _ => null
        };

        public static AppAuthenticationResponse AppAuthenticate(AuthenticationRequest request)
        {
            // AppAuthenticate issues the same tokens as Authenticate and copies every field, so
            // both responses agree for the same request.
            var r = Authenticate(request);
            var app = new AppAuthenticationResponse
            {
                AccessToken = r.AccessToken, RefreshToken = r.RefreshToken, Error = r.Error, ExpiresIn = r.ExpiresIn,
                UserId = r.UserId, UserName = r.UserName, ResidenceId = r.ResidenceId, ResidenceName = r.ResidenceName
            };
            // Add with a sequence appends every role in r.Role, including roles that RoleName
            // cannot name.
            app.Role.Add(r.Role);
            return app;
        }

        public static AuthenticationResponse Authenticate(AuthenticationRequest request)
        {
            var claims = new List<Claim>
            {
                new(JwtRegisteredClaimNames.Sub, request.Id ?? ""),
                new(ClaimTypes.Name, request.UserName ?? "")
            };
            // Roles that RoleName maps to null are dropped and repeats are removed, so the roles
            // [User, User] give a single "User" role claim; that claim is what [Authorize(Roles =
            // ...)] checks.
            claims.AddRange(request.Role.Select(RoleName).Where(n => n != null).Distinct().Select(n => new Claim(ClaimTypes.Role, n)));

            // ExpiresIn is in seconds, so 15 minutes gives 900. The refresh token carries only
            // sub, so it holds no name or role claims to authorize with.
            var response = new AuthenticationResponse
            {
                AccessToken = Create(claims, request.AccessTokenSecret, request.AccesTokenExpirationMinutes, request.Issuer, request.Audience),
                RefreshToken = Create([new(JwtRegisteredClaimNames.Sub, request.Id ?? "")], request.RefreshTokenSecret,
                    request.RefreshTokenExpirationMinutes, request.Issuer, request.Audience),
                ExpiresIn = request.AccesTokenExpirationMinutes * 60,
                UserId = request.Id ?? "",
                UserName = request.UserName ?? "",
                ResidenceId = request.ResidenceId,
                ResidenceName = request.ResidenceName,
                Error = new ErrorModel { IsOk = true }
            };
            // The response lists the request's roles exactly as given, unfiltered, unlike the role
            // claims in the token.
            response.Role.Add(request.Role);
            return response;
        }

        /// <summary>Checks request.RefreshToken (signature, issuer, audience, lifetime, and that it was issued to request.Id); Error.IsOk tells.</summary>
        public static AuthenticationResponse RefreshToken(AuthenticationRequest request)
        {
            // The async validation is waited on synchronously, so the calling thread blocks until
            // it finishes.
            var result = new JsonWebTokenHandler().ValidateTokenAsync(request.RefreshToken ?? "",
                Parameters(request.RefreshTokenSecret, request.Issuer, request.Audience)).GetAwaiter().GetResult();
            // The sub match here is exact and case-sensitive, whereas IsResetToken below ignores
            // case.
            var ok = result.IsValid && result.Claims.TryGetValue(JwtRegisteredClaimNames.Sub, out var sub) && (sub as string) == request.Id;
            return new AuthenticationResponse
            {
                Error = ok ? new ErrorModel { IsOk = true }
                    : new ErrorModel { IsOk = false, Code = 400, Message = result.Exception?.Message ?? "Invalid refresh token" }
            };
        }

        /// <summary>The password-reset token (user id and email), in AccessToken.</summary>
        public static ForgotPasswordResponse ResetPassword(ForgotPasswordRequest request)
        {
            // The reset token holds sub and email and no roles. It is signed with the
            // forgot-password secret, so it only validates against that secret and not as an
            // access token.
            var claims = new List<Claim> { new(JwtRegisteredClaimNames.Sub, request.Id ?? ""), new(JwtRegisteredClaimNames.Email, request.Email ?? "") };
            return new ForgotPasswordResponse
            {
                AccessToken = Create(claims, request.ForgotPasswordSecret, request.ForgotPasswordExpirationMinutes, request.Issuer, request.Audience),
                Error = new ErrorModel { IsOk = true }
            };
        }

        /// <summary>True when the token is a password-reset token (ForgotPasswordSecret, issuer, audience, lifetime) issued to the user id.</summary>
        public static bool IsResetToken(string token, string userId, string secret, string issuer, string audience)
        {
            // Validation failures come back in the result rather than as exceptions, so a bad
            // token makes this method return false instead of throwing.
            var result = new JsonWebTokenHandler().ValidateTokenAsync(token ?? "", Parameters(secret, issuer, audience)).GetAwaiter().GetResult();
            // result.Claims is read only once IsValid is true, and a sub claim that is not a
            // string never matches.
            return result.IsValid && result.Claims.TryGetValue(JwtRegisteredClaimNames.Sub, out var sub) && string.Equals(sub as string, userId, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Validation parameters of tokens signed with the secret (also used by the start for access tokens).</summary>
        public static TokenValidationParameters Parameters(string secret, string issuer, string audience) => new()
        {
            ValidIssuer = issuer,
            ValidAudience = audience,
            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secret ?? "")),
            ValidateIssuerSigningKey = true,
            ClockSkew = TimeSpan.FromSeconds(30)
        };

        /// <summary>
        /// Expires is the current UTC time plus the given minutes, so 60 gives a token valid for
        /// one hour after issue, plus the 30-second ClockSkew allowed on validation. Both this
        /// method and Parameters build the key from the UTF-8 bytes of the secret, so a token only
        /// checks against the same secret string.
        /// </summary>
        private static string Create(IEnumerable<Claim> claims, string secret, int minutes, string issuer, string audience) =>
            new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(claims),
                Issuer = issuer,
                Audience = audience,
                Expires = DateTime.UtcNow.AddMinutes(minutes),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secret ?? "")), SecurityAlgorithms.HmacSha256)
            });
    }
}
