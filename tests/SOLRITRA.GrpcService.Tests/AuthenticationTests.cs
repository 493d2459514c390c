/*
 * Exercises the authentication gRPC service end to end through the shared AppFixture. It covers
 * sign-up with WhatsApp OTP activation, per-role web and app sign-in, refresh tokens, password
 * reset by a WhatsApp token, device-token storage and account deactivation. Requests go through
 * app.Call with a service name and method, and outcomes are read from the response's Error and
 * Response fields. They are also checked against rows read with app.Db and messages captured in
 * app.StubMessages. Test users come from app.SignIn, which yields a token and the user row.
 */
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

/// <summary>
/// Being in the "app" collection makes every test class here share one AppFixture instance and one
/// database, so data must be unique per test (fresh emails, new residences) rather than assumed
/// empty.
/// </summary>
[Collection("app")]
public class AuthenticationTests(AppFixture app)
{
    /// <summary>
    /// Calls the authentication service without an access token; request and response types must be
    /// protobuf messages.
    /// </summary>
    Task<TResp> Auth<TReq, TResp>(string method, TReq req) where TReq : class, Google.Protobuf.IMessage<TReq>, new()
        where TResp : class, Google.Protobuf.IMessage<TResp>, new() => app.Call<TReq, TResp>("authentication.RpcAuthentication", method, req);
    /// <summary>
    /// Web sign-in for a user, defaulting to Secret-123, the password these tests sign fixture
    /// users in with; another password is passed only after activation or reset has changed it.
    /// </summary>
    Task<AuthenticationResponse> Web(User u, string password = "Secret-123") =>
        Auth<AuthenticationRequest, AuthenticationResponse>("Authenticate", new() { Email = u.Email, Password = password });
    /// <summary>
    /// App sign-in through one of the role-specific methods (user, guard, worker) with the default
    /// password.
    /// </summary>
    Task<AppAuthenticationResponse> App(string method, User u) =>
        Auth<AuthenticationRequest, AppAuthenticationResponse>(method, new() { Email = u.Email, Password = "Secret-123" });

    [Fact]
    public async Task SignUpSendsOtpByWhatsAppAndActivationSetsThePassword()
    {
        // A GUID-based email keeps the sign-up unique in the shared database, so the Single
        // lookups below find exactly this user.
        var email = $"{Guid.NewGuid():N}@test.local";
        var signUp = await app.Call<UserRequest, UserResponse>("user.RpcUser", "InsertUser",
            new() { FirstName = "Ana", LastName = "Diaz", Email = email, PhoneNumber = "+56911110000", Role = { AccountRoleModel.User } });
        Assert.True(signUp.IsOk, signUp.Error?.Message);
        // Reads the new user and its single OTP tracker row in one context; the tracker keeps the
        // phone number in ToEmail and an IsSend flag.
        var (user, otp) = app.Db(db => { var u = db.Users.Single(x => x.Email == email); return (u, db.OtpTrackers.Single(o => o.UserId == u.UserId)); });
        Assert.Equal(StatusModel.Pending, user.Status);
        Assert.True(otp.IsSend);
        Assert.Equal("+56911110000", otp.ToEmail);
        // The code is formatted with D6 because the message carries it zero-padded to six digits,
        // e.g. 4821 appears as 004821.
        Assert.Contains(app.StubMessages, m => m.Channel == "whatsapp" && m.Recipient == "+56911110000" && m.Body.Contains(otp.Code.ToString("D6")));
        // While the account is Pending, web sign-in is refused.
        Assert.StartsWith("Esa Cuenta No Existe o no está activa", (await Web(user)).Error.Message);

        AccountActivateRequest Activate(int code) => new() { Email = email, Otp = code.ToString(), PasswordHash = "Nueva-123" };
        // Adding one modulo 1000000 gives a code that differs from the real one yet stays within
        // six digits, e.g. 999999 becomes 0; non-success activation outcomes come back in
        // Response.
        var wrong = await Auth<AccountActivateRequest, AccountActivateResponse>("AccountActivate", Activate((otp.Code + 1) % 1000000));
        Assert.Equal("Código de Verificación Inválido.", wrong.Response);
        // The right code succeeds, and a second activation with the same code reports the account
        // as already active instead of failing.
        Assert.True((await Auth<AccountActivateRequest, AccountActivateResponse>("AccountActivate", Activate(otp.Code))).Error.IsOk);
        Assert.Equal("Tu cuenta ya ha sido activada.", (await Auth<AccountActivateRequest, AccountActivateResponse>("AccountActivate", Activate(otp.Code))).Response);
        Assert.Equal(StatusModel.Active, app.Db(db => db.Users.Single(x => x.Email == email).Status));
        // Activation both sets the status to Active and replaces the password with the one sent in
        // PasswordHash.
        Assert.True((await Web(user, "Nueva-123")).Error.IsOk);
    }

    [Fact]
    public async Task EachSignInAcceptsItsRolesAndRefusesTheRest()
    {
        var (_, resident) = await app.SignIn(AccountRoleModel.User);
        var (_, guard) = await app.SignIn(AccountRoleModel.SecurityGuard);
        var web = await Web(resident);
        Assert.True(web.Error.IsOk);
        Assert.Equal([AccountRoleModel.User], web.Role);
        Assert.True((await App("AppUserAuthenticate", resident)).Error.IsOk);
        Assert.True((await App("AppGuardAuthenticate", guard)).Error.IsOk);
        // Guard and worker app sign-ins accept a SecurityGuard and refuse a resident, and web
        // sign-in refuses the guard; all these refusals share one message.
        Assert.Equal("Por favor inicie sesión desde la Web.", (await App("AppGuardAuthenticate", resident)).Error.Message);
        Assert.True((await App("AppWorkerAuthenticate", guard)).Error.IsOk);
        Assert.Equal("Por favor inicie sesión desde la Web.", (await App("AppWorkerAuthenticate", resident)).Error.Message);
        Assert.Equal("Por favor inicie sesión desde la Web.", (await Web(guard)).Error.Message);
        // A wrong password and an unknown email produce different messages.
        Assert.Equal("Contraseña incorrecta", (await Web(resident, "wrong")).Error.Message);
        Assert.StartsWith("Esa Cuenta No Existe", (await Web(new User { Email = "nobody@test.local" })).Error.Message);
    }

    [Fact]
    public async Task RefreshTokenIssuesAWorkingTokenOnlyForAValidRefreshToken()
    {
        var (_, admin) = await app.SignIn(AccountRoleModel.ManagementAdmin);
        var login = await Web(admin);
        // Refresh takes the user id plus the refresh token returned by the earlier web login.
        var refreshed = await Auth<AuthenticationRequest, AuthenticationResponse>("RefreshToken", new() { Id = admin.UserId.ToString(), RefreshToken = login.RefreshToken });
        Assert.True(refreshed.Error.IsOk);
        // The refreshed access token authorizes a user-service call that returns the admin,
        // showing the new token works.
        var me = await app.Call<UserLookupModel, UserRequest>("user.RpcUser", "GetUserById", new() { UserId = admin.UserId.ToString() }, refreshed.AccessToken);
        Assert.Equal(admin.Email, me.Email);
        // Sending the access token in place of the refresh token is rejected, so the two are not
        // interchangeable.
        var bad = await Auth<AuthenticationRequest, AuthenticationResponse>("RefreshToken", new() { Id = admin.UserId.ToString(), RefreshToken = login.AccessToken });
        Assert.Equal("Credenciales Inválidas", bad.Error.Message);
    }

    [Fact]
    public async Task ForgotPasswordSendsATokenOnlyByWhatsAppAndResetPasswordChangesItWithThatToken()
    {
        var (_, user) = await app.SignIn(AccountRoleModel.User);
        var (_, other) = await app.SignIn(AccountRoleModel.User);
        var forgot = await Auth<ForgotPasswordRequest, ForgotPasswordResponse>("ForgotPassword", new() { Email = user.Email });
        Assert.True(forgot.Error.IsOk, forgot.Error.Message);
        // The reset token is not returned in the response; it is delivered only by WhatsApp.
        Assert.Empty(forgot.AccessToken);
        // The token is taken as the last space-separated word of the latest WhatsApp message to
        // the user's phone.
        var token = app.StubMessages.Last(m => m.Channel == "whatsapp" && m.Recipient == user.PhoneNumber).Body.Split(' ').Last();
        Assert.Equal("Esa Cuenta No Existe", (await Auth<ForgotPasswordRequest, ForgotPasswordResponse>("ForgotPassword", new() { Email = "nobody@test.local" })).Error.Message);
        ResetPasswordRequest Reset(User u, string t) => new() { Id = u.UserId.ToString(), PasswordHash = "Otra-456", Token = t };
        Assert.Equal("Código inválido o vencido", (await Auth<ResetPasswordRequest, ResetPasswordResponse>("ResetPassword", Reset(user, ""))).Error.Message);
        // A token issued for one user is refused for another account, and that account's password
        // stays unchanged.
        Assert.Equal("Código inválido o vencido", (await Auth<ResetPasswordRequest, ResetPasswordResponse>("ResetPassword", Reset(other, token))).Error.Message);
        Assert.True((await Web(other)).Error.IsOk);
        // Only the matching user and token change the password; afterwards the old password fails.
        var reset = await Auth<ResetPasswordRequest, ResetPasswordResponse>("ResetPassword", Reset(user, token));
        Assert.True(reset.Error.IsOk);
        Assert.True((await Web(user, "Otra-456")).Error.IsOk);
        Assert.Equal("Contraseña incorrecta", (await Web(user)).Error.Message);
    }

    [Fact]
    public async Task DeviceTokenIsStoredAndAnInactiveAccountCannotSignIn()
    {
        var (_, user) = await app.SignIn(AccountRoleModel.User);
        // The device token sent by the app is saved on the user row.
        var device = await Auth<DeviceTokenRequest, DeviceTokenResponse>("AppDeviceTokenUpdate", new() { UserId = user.UserId.ToString(), DeviceToken = "fcm-1" });
        Assert.True(device.Error.IsOk);
        Assert.Equal("fcm-1", app.Db(db => db.Users.Find(user.UserId).DeviceToken));
        // Deactivating the account makes later web sign-in fail with the inactive-account message.
        Assert.True((await Auth<InactiveRequest, InactiveResponse>("AppInactiveAccount", new() { Id = user.UserId.ToString() })).Error.IsOk);
        Assert.StartsWith("Esa Cuenta No Existe o no está activa", (await Web(user)).Error.Message);
    }
}
