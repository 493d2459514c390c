/*
 * Handles the authentication calls of a gRPC service over the users table: logins for three app
 * audiences and for the web, WhatsApp password recovery, password reset, token refresh, activation
 * by one-time code, push token registration and deactivation. Each login finds an active user by
 * email and requires a stored hash. It then verifies the password and filters by role. Finally it
 * copies configured secrets and the user's claims into an AuthenticationRequest, which
 * JwtAuthenticationManager turns into tokens. The handlers share only the database context and
 * AuthConfig, and report every failure, exceptions included, inside the response's ErrorModel.
 * AccountActivate must set a user's first hash and Activo status before any login can succeed.
 */
using System.Net;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.HashPassword;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Authenticator;
using SOLRITRA.Utility.Models;
using WhatsAppSender;
using AccountRole = SOLRITRA.GrpcService.AccountRoleModel;
using Status = SOLRITRA.GrpcService.StatusModel;
namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Each override replaces a method of the RpcAuthentication base class, so method names and
    /// message types are fixed by that base and cannot change here alone.
    /// </summary>
    public class AuthenticationService :RpcAuthentication.RpcAuthenticationBase
    {
        /// <summary>
        /// Database context used by every handler; reads and tracked changes go through it, and
        /// nothing is persisted until SaveChangesAsync is called.
        /// </summary>
        private readonly AppDbContext _db;
        /// <summary>
        /// Source of the secrets, issuer, audience and expiry minutes that every token request is
        /// filled with; no handler modifies it.
        /// </summary>
        private readonly AuthConfig _authConfig;

        /// <summary>
        /// Both dependencies are stored as given with no null checks, so a missing one only shows
        /// up as an exception inside a handler's try block, which returns it as a 500 error
        /// response.
        /// </summary>
        public AuthenticationService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }
        
        /// <summary>
        /// Mobile-app login for accounts whose roles all lie among Admin, Guardia and Usuario.
        /// Steps run in a fixed order: lookup, hash presence, password, role filter, token build.
        /// The first failing step returns its own message with code 404, so an unknown email and a
        /// wrong password share the same code but differ in text.
        /// </summary>
        public override async Task<AppAuthenticationResponse> AppUserAuthenticate(AuthenticationRequest request, ServerCallContext context)
        {
            try
            {
                // Only Activo users match, so a missing account and an inactive or pending one get
                // the same reply; nothing here orders the query, so duplicate emails would yield
                // whichever row comes first.
                var checkUser = await _db.Users.Where(x=>x.Email == request.Email && x.Status == Status.Activo).FirstOrDefaultAsync();
                if (checkUser == null)
                {
                    return new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Esa Cuenta No Existe o no está activa, contáctese con administración",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                else if (checkUser.PasswordHash == null)
                {
                    // A null hash marks an account that never completed activation; in this class
                    // the hash is written only by AccountActivate and ResetPassword.
                    return new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Por favor activa tu cuenta primero",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                // Because the null case returned above, the stored hash is always what gets passed
                // here, checked against the plain request.Password.
                if (!PasswordHasherRegistry.VerifyHash(request.Password, checkUser.PasswordHash != null ? checkUser.PasswordHash : "", out var upgraded))
                {
                    // Awaiting Task.FromResult yields the same response object, so this return
                    // behaves like the direct returns above.
                    return await Task.FromResult(new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Contraseña incorrecta",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
                // A null role collection skips this filter entirely; such a user reaches the token
                // step but is refused later because hasAppRole never becomes true.
                if (checkUser.Role != null)
                {
                    foreach (var role in checkUser.Role)
                    {
                        // A single role outside the three app roles rejects the whole login even
                        // if another role qualifies, e.g. roles [Usuario, X] with any other X
                        // return the Web message. The single & evaluates both sides but gives the
                        // same result as &&.
                        if (role != AccountRole.Admin & role != AccountRole.Guardia & role != AccountRole.Usuario)
                        {
                            return new AppAuthenticationResponse()
                            {
                                Error = new ErrorModel()
                                {
                                    Message = "Por favor ingresa desde la Web.",
                                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                                    IsOk = false
                                }
                            };
                        }
                    }
                }

                // Set when any role qualifies for this app; it decides at the end whether the
                // already generated token is returned.
                bool hasAppRole = false;
                // The AuthenticationRequest type is reused as input to JwtAuthenticationManager,
                // now carrying server secrets and user claims; only Email and Password came from
                // the client. UserName joins the names without a space, so Ana and Ruiz give
                // AnaRuiz, and a null part adds an empty string. ResidenceId is null when the user
                // has no Residence, through the ?. chain.
                var authenticationRequest = new AuthenticationRequest()
                {
                    AccessTokenSecret = _authConfig.AccessTokenSecret,
                    AesSecret = _authConfig.AesSecret,
                    AccesTokenExpirationMinutes = _authConfig.AccesTokenExpirationMinutes,
                    Issuer = _authConfig.Issuer,
                    Audience = _authConfig.Audience,
                    UserName = checkUser?.FirstName + checkUser?.LastName,
                    RefreshTokenSecret = _authConfig.RefreshTokenSecret,
                    RefreshTokenExpirationMinutes = _authConfig.RefreshTokenExpirationMinutes,
                    Id = checkUser?.UserId.ToString(),
                    ResidenceId = checkUser?.Residence?.ResidenceId.ToString()
                };
                // Every role of the user, not only the app roles, is handed to the token builder.
                if (checkUser?.Role != null)
                {
                    List<AccountRoleModel> roles = new();
                    foreach (var role in checkUser.Role)
                    {
                        // Any one of Admin, Guardia or Usuario sets the flag; after the filter
                        // above every remaining role is one of these, so the flag stays false only
                        // for a null or empty role collection.
                        if (role == AccountRole.Admin)
                        {
                            hasAppRole = true;
                        }
                        if (role == AccountRole.Guardia)
                        {
                            hasAppRole = true;
                        }
                        
                        if (role == AccountRole.Usuario)
                        {
                            hasAppRole = true;
                        }
                        roles.Add(role);
                    }
                    // Role is a repeated collection on the request; adding a list appends all its
                    // entries in order.
                    authenticationRequest.Role.Add(roles);
                }
                // Tokens are generated before the role decision, so a refused login still runs
                // generation and its result is dropped.
                var jwtToken = JwtAuthenticationManager.AppAuthenticate(authenticationRequest);
                if (hasAppRole)
                {
                    return await Task.FromResult(jwtToken);
                }
                else
                {
                    // Reached only with a null or empty role collection, as traced at the flag
                    // above.
                    return new AppAuthenticationResponse()
                    {
                       Error = new ErrorModel()
                       {
                           Message = "Inicie sesión a través de la app móvil.",
                           Code = Convert.ToInt32(HttpStatusCode.NotFound),
                           IsOk = false
                       } 
                    };
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a database failure, becomes a 500 response carrying the
                // exception text, so the client never receives a gRPC error status from this
                // method.
                return new AppAuthenticationResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
        
        /// <summary>
        /// Guard-app login. The filter admits only Admin and Guardia, but the flag is set only by
        /// Guardia, so an Admin-only user passes the filter and then gets the app-móvil refusal.
        /// Examples: [Guardia] succeeds, [Admin] is refused, [Admin, Guardia] succeeds, and
        /// [Guardia, Usuario] gets the Web message from the filter.
        /// </summary>
        public override async Task<AppAuthenticationResponse> AppGuardAuthenticate(AuthenticationRequest request, ServerCallContext context)
        {
            try
            {
                // Same active-by-email lookup as the user app login; the message differs only by a
                // trailing period.
                var checkUser = await _db.Users.Where(x=>x.Email == request.Email && x.Status == Status.Activo).FirstOrDefaultAsync();
                if (checkUser == null)
                {
                    return new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Esa Cuenta No Existe o no está activa, contáctese con administración.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                else if (checkUser.PasswordHash == null)
                {
                    return new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Por favor active su cuenta primero",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                // The hash is non-null here because of the return just above.
                if (!PasswordHasherRegistry.VerifyHash(request.Password, checkUser.PasswordHash != null ? checkUser.PasswordHash : "", out var upgraded))
                {
                    return await Task.FromResult(new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Contraseña incorrecta",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
                if (checkUser.Role != null)
                {
                    foreach (var role in checkUser.Role)
                    {
                        // Usuario and every other role fail here, so regular users cannot get a
                        // token through this call.
                        if (role != AccountRole.Admin & role != AccountRole.Guardia)
                        {
                            return new AppAuthenticationResponse()
                            {
                                Error = new ErrorModel()
                                {
                                    Message = "Por favor inicie sesión desde la Web.",
                                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                                    IsOk = false
                                }
                            };
                        }
                    }
                }

                bool hasAppRole = false;
                // Unlike the user app login, ResidenceId is not set, so guard tokens are built
                // without a residence.
                var authenticationRequest = new AuthenticationRequest()
                {
                    AccessTokenSecret = _authConfig.AccessTokenSecret,
                    AesSecret = _authConfig.AesSecret,
                    AccesTokenExpirationMinutes = _authConfig.AccesTokenExpirationMinutes,
                    Issuer = _authConfig.Issuer,
                    Audience = _authConfig.Audience,
                    UserName = checkUser?.FirstName + checkUser?.LastName,
                    RefreshTokenSecret = _authConfig.RefreshTokenSecret,
                    RefreshTokenExpirationMinutes = _authConfig.RefreshTokenExpirationMinutes,
                    Id = checkUser?.UserId.ToString()
                };
                if (checkUser?.Role != null)
                {
                    List<AccountRoleModel> roles = new();
                    foreach (var role in checkUser.Role)
                    {
                        // Only Guardia counts; Admin alone leaves the flag false even though the
                        // filter let it through.
                        if (role == AccountRole.Guardia)
                        {
                            hasAppRole = true;
                        }
                        roles.Add(role);
                    }
                    authenticationRequest.Role.Add(roles);
                }
                var jwtToken = JwtAuthenticationManager.AppAuthenticate(authenticationRequest);
                if (hasAppRole)
                {
                    return await Task.FromResult(jwtToken);
                }
                else
                {
                    // Returned for a null or empty role collection or for an account whose only
                    // role is Admin.
                    return new AppAuthenticationResponse()
                    {
                       Error = new ErrorModel()
                       {
                           Message = "Por favor inicie sesión desde la app móvil.",
                           Code = Convert.ToInt32(HttpStatusCode.NotFound),
                           IsOk = false
                       } 
                    };
                }
            }
            catch (Exception e)
            {
                return new AppAuthenticationResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
        
        /// <summary>
        /// Worker-app login. Its role filter matches the guard login, yet its flag accepts Admin or
        /// Guardia, so any account that passes the filter with at least one role gets a token.
        /// Example: [Admin] succeeds here but is refused by AppGuardAuthenticate.
        /// </summary>
        public override async Task<AppAuthenticationResponse> AppWorkerAuthenticate(AuthenticationRequest request, ServerCallContext context)
        {
            try
            {
                var checkUser = await _db.Users.Where(x=>x.Email == request.Email && x.Status == Status.Activo).FirstOrDefaultAsync();
                if (checkUser == null)
                {
                    return new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Esa Cuenta No Existe o no está activa, contáctese con administración",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                else if (checkUser.PasswordHash == null)
                {
                    return new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Por favor active su cuenta primero",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                // The password is verified before roles, so a wrong password is reported even for
                // accounts the role filter below would reject; the same order holds in the other
                // two app logins.
                if (!PasswordHasherRegistry.VerifyHash(request.Password, checkUser.PasswordHash != null ? checkUser.PasswordHash : "", out var upgraded))
                {
                    return await Task.FromResult(new AppAuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Contraseña incorrecta",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
                if (checkUser.Role != null)
                {
                    foreach (var role in checkUser.Role)
                    {
                        // Same filter as the guard login: Usuario or any other role ends the call
                        // with the Web message.
                        if (role != AccountRole.Admin & role != AccountRole.Guardia)
                        {
                            return new AppAuthenticationResponse()
                            {
                                Error = new ErrorModel()
                                {
                                    Message = "Por favor inicie sesión desde la Web.",
                                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                                    IsOk = false
                                }
                            };
                        }
                    }
                }

                bool hasAppRole = false;
                // Built without ResidenceId, like the guard login.
                var authenticationRequest = new AuthenticationRequest()
                {
                    AccessTokenSecret = _authConfig.AccessTokenSecret,
                    AesSecret = _authConfig.AesSecret,
                    AccesTokenExpirationMinutes = _authConfig.AccesTokenExpirationMinutes,
                    Issuer = _authConfig.Issuer,
                    Audience = _authConfig.Audience,
                    UserName = checkUser?.FirstName + checkUser?.LastName,
                    RefreshTokenSecret = _authConfig.RefreshTokenSecret,
                    RefreshTokenExpirationMinutes = _authConfig.RefreshTokenExpirationMinutes,
                    Id = checkUser?.UserId.ToString()
                };
                if (checkUser?.Role != null)
                {
                    List<AccountRoleModel> roles = new();
                    foreach (var role in checkUser.Role)
                    {
                        // After the filter every role is Admin or Guardia, so any non-empty role
                        // list sets the flag.
                        if (role == AccountRole.Admin || role == AccountRole.Guardia)
                        {
                            hasAppRole = true;
                        }
                        roles.Add(role);
                    }
                    authenticationRequest.Role.Add(roles);
                }
                // Same generator as the other app logins; its response is returned unchanged when
                // the flag is set.
                var jwtToken = JwtAuthenticationManager.AppAuthenticate(authenticationRequest);
                if (hasAppRole)
                {
                    return await Task.FromResult(jwtToken);
                }
                else
                {
                    // Reached only when the role collection is null or empty.
                    return new AppAuthenticationResponse()
                    {
                       Error = new ErrorModel()
                       {
                           Message = "Por favor inicie sesión desde la app móvil.",
                           Code = Convert.ToInt32(HttpStatusCode.NotFound),
                           IsOk = false
                       } 
                    };
                }
            }
            catch (Exception e)
            {
                return new AppAuthenticationResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
        /// <summary>
        /// Web login, producing an AuthenticationResponse through Authenticate rather than
        /// AppAuthenticate. Here roles are checked before the password, and the role rule is
        /// reversed: any Admin or Guardia role is turned away, while users with other roles or no
        /// roles at all receive tokens.
        /// </summary>
        public override async Task<AuthenticationResponse> Authenticate(AuthenticationRequest request, ServerCallContext context)
        {
            try
            {
                // Same active-by-email lookup as the app logins, returning the web response type.
                var checkUser = await _db.Users.Where(x=>x.Email == request.Email && x.Status == Status.Activo).FirstOrDefaultAsync();
                if (checkUser == null)
                {
                    return new AuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Esa Cuenta No Existe o no está activa, contáctese con administración",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                else if (checkUser.PasswordHash == null)
                {
                    return new AuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Por favor active su cuenta primero",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                }
                // Because this check precedes password verification, an account holding Admin or
                // Guardia gets the Web message whatever password was sent.
                if (checkUser?.Role != null)
                {
                    foreach (var role in checkUser.Role)
                    {
                        if (role == AccountRole.Admin || role == AccountRole.Guardia)
                        {
                            return new AuthenticationResponse()
                            {
                                Error = new ErrorModel()
                                {
                                    Message = "Por favor inicie sesión desde la Web.",
                                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                                    IsOk = false
                                }
                            };
                        }
                    }
                }
                // Reached only by accounts without Admin or Guardia; the hash is non-null here
                // because of the earlier return.
                if (!PasswordHasherRegistry.VerifyHash(request.Password, checkUser.PasswordHash != null ? checkUser.PasswordHash : "", out var upgraded))
                {
                    return await Task.FromResult(new AuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Contraseña incorrecta",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
                // Adds ResidenceName besides ResidenceId; both end up null when the user has no
                // Residence, through the ?. chain.
                var authenticationRequest = new AuthenticationRequest()
                {
                    AccessTokenSecret = _authConfig.AccessTokenSecret,
                    AesSecret = _authConfig.AesSecret,
                    AccesTokenExpirationMinutes = _authConfig.AccesTokenExpirationMinutes,
                    Issuer = _authConfig.Issuer,
                    Audience = _authConfig.Audience,
                    UserName = checkUser?.FirstName + checkUser?.LastName,
                    RefreshTokenSecret = _authConfig.RefreshTokenSecret,
                    RefreshTokenExpirationMinutes = _authConfig.RefreshTokenExpirationMinutes,
                    Id = checkUser?.UserId.ToString(),
                    ResidenceId = checkUser?.Residence?.ResidenceId.ToString(),
                    ResidenceName = checkUser?.Residence?.ResidenceName,
                };
                // No role flag here: all roles pass through unchanged, and a null role collection
                // still leads to a token.
                if (checkUser?.Role != null)
                {
                    List<AccountRoleModel> roles = new();
                    foreach (var role in checkUser.Role)
                    {
                        roles.Add(role);
                    }
                    authenticationRequest.Role.Add(roles);
                }
                // Authenticate builds the web response; it is returned as is, including any Error
                // it sets.
                var jwtToken = JwtAuthenticationManager.Authenticate(authenticationRequest);
                return await Task.FromResult(jwtToken);
            }
            catch (Exception e)
            {
                return new AuthenticationResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }

        /// <summary>
        /// Starts password recovery. The lookup ignores Status, so inactive accounts can also
        /// request a reset. The user's id and email go into a reset token built with
        /// ForgotPasswordSecret, which is sent to the user's phone by WhatsApp; the client receives
        /// only the Error part, never the token.
        /// </summary>
        public override async Task<ForgotPasswordResponse> ForgotPassword(ForgotPasswordRequest request, ServerCallContext context)
        {
            try
            {
                // No Status filter, unlike the logins; an unknown email returns 404 before any
                // token is made.
                var checkUser = await _db.Users.Where(x => x.Email == request.Email).FirstOrDefaultAsync();
                if (checkUser == null)
                    return new ForgotPasswordResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Esa Cuenta No Existe",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                // ForgotPasswordRequest is reused the same way as AuthenticationRequest: the
                // server fills it with the reset secret, AES secret, expiry and the user's
                // identity before passing it on.
                var forgotPasswordRequest = new ForgotPasswordRequest()
                {
                    ForgotPasswordSecret = _authConfig.ForgotPasswordSecret,
                    AesSecret = _authConfig.AesSecret,
                    ForgotPasswordExpirationMinutes = _authConfig.ForgotPasswordExpirationMinutes,
                    Issuer = _authConfig.Issuer,
                    Audience = _authConfig.Audience,
                    Email = checkUser?.Email,
                    Id = checkUser?.UserId.ToString()
                };
                // The AccessToken of this result is the value sent to the user; ResetPassword
                // later validates it with the same secret, issuer and audience.
                var jwtToken = JwtAuthenticationManager.ResetPassword(forgotPasswordRequest);
                if (checkUser != null)
                {
                    // Unlike the token UserName, a space separates first and last name here.
                    var name = checkUser.FirstName +" "+ checkUser.LastName;
                    // Sends the name, token and stored phone number; a false result ends the call
                    // with a 500 response, and this method writes nothing to the database in
                    // either case.
                    bool isSent = await WhatsAppService.WhatsAppForgotPassword(name, jwtToken.AccessToken, checkUser.PhoneNumber);
                    if (!isSent)
                    {
                        return new ForgotPasswordResponse()
                        {
                            Error = new ErrorModel()
                            {
                                Message = "Error al enviar el mensaje por WhatsApp.",
                                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                                IsOk = false
                            }
                        };
                    }
                }
                // After a successful send the Error produced by token generation is forwarded, so
                // its IsOk decides what the client sees.
                return await Task.FromResult(new ForgotPasswordResponse() { Error = jwtToken.Error });
            }
            catch (Exception e)
            {
                return new ForgotPasswordResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }
        /// <summary>
        /// Completes recovery: the client's token and id must pass IsResetToken with the same
        /// secret, issuer and audience used in ForgotPassword, and only then is the user loaded and
        /// the hash replaced.
        /// </summary>
        public override async Task<ResetPasswordResponse> ResetPassword(ResetPasswordRequest request, ServerCallContext context)
        {
            try
            {
                // Any rejection by IsResetToken gives the same 400 reply, and the database is
                // never touched in that case.
                if (!JwtAuthenticationManager.IsResetToken(request.Token, request.Id, _authConfig.ForgotPasswordSecret, _authConfig.Issuer, _authConfig.Audience))
                    return new ResetPasswordResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Código inválido o vencido",
                            Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                            IsOk = false
                        }
                    };
                // request.Id must be a GUID string; otherwise the Guid constructor throws and the
                // catch returns a 500 response.
                var checkUser = await _db.Users.Where(x => x.UserId == new Guid(request.Id)).FirstOrDefaultAsync();
                if (checkUser == null)
                    return new ResetPasswordResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Esa Cuenta No Existe",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    };
                // request.PasswordHash holds the new password as sent, and GenerateHash produces
                // the stored hash; Status is left untouched, so a reset does not activate an
                // account.
                string passwordHash = PasswordHasherRegistry.GenerateHash(request.PasswordHash);
                checkUser.PasswordHash = passwordHash;
                // IsPasswordFormat goes up by one on each reset, e.g. 2 becomes 3; AccountActivate
                // does not change it.
                checkUser.IsPasswordFormat = checkUser.IsPasswordFormat + 1;
                // DateTime.Now records local server time, not UTC.
                checkUser.LastPasswordUpdated = DateTime.Now;
                // Update marks the whole entity modified, and the single SaveChangesAsync writes
                // hash, counter and timestamp together.
                _db.Users.Update(checkUser);
                await _db.SaveChangesAsync();
                var resetPasswordResponse = new ResetPasswordResponse();
                resetPasswordResponse.Response = "Bien " + checkUser.FirstName + " " + checkUser.LastName + ". Tu contraseña se actualizo con éxito. Por favor inicia sesión.";
                resetPasswordResponse.Error = new ErrorModel()
                {
                    IsOk = true
                };
                return await Task.FromResult(resetPasswordResponse);
            }
            catch (Exception e)
            {
                return new ResetPasswordResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }

        /// <summary>
        /// Issues a fresh token pair when JwtAuthenticationManager.RefreshToken accepts the refresh
        /// token for this user. Only request.Id and request.RefreshToken come from the client;
        /// every other field is rebuilt from the stored user and config. The lookup ignores Status,
        /// so deactivated users are still found.
        /// </summary>
        public override async Task<AuthenticationResponse> RefreshToken(AuthenticationRequest request, ServerCallContext context)
        {
            try
            {
                // A non-GUID id throws and yields a 500 response, while a well-formed but unknown
                // id yields 400.
                var checkUser= await _db.Users.Where(x=>x.UserId == new Guid(request.Id)).FirstOrDefaultAsync();
                if (checkUser == null)
                {
                    return new AuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Credenciales Inválidas",
                            Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                            IsOk = false
                        }
                    };
                }
                // RefreshToken carries the client's token into the manager together with the
                // refresh secret and expiry taken from configuration.
                var authenticationRequest = new AuthenticationRequest()
                {
                    AccessTokenSecret = _authConfig.AccessTokenSecret,
                    AesSecret = _authConfig.AesSecret,
                    AccesTokenExpirationMinutes = _authConfig.AccesTokenExpirationMinutes,
                    Issuer = _authConfig.Issuer,
                    Audience = _authConfig.Audience,
                    UserName = checkUser?.FirstName + checkUser?.LastName,
                    RefreshTokenSecret = _authConfig.RefreshTokenSecret,
                    RefreshTokenExpirationMinutes = _authConfig.RefreshTokenExpirationMinutes,
                    Id = checkUser?.UserId.ToString(),
                    RefreshToken = request.RefreshToken,
                    ResidenceId = checkUser?.Residence?.ResidenceId.ToString(),
                    ResidenceName = checkUser?.Residence?.ResidenceName,
                };
                if (checkUser?.Role != null)
                {
                    List<AccountRoleModel> roles = new();
                    foreach (var role in checkUser.Role)
                    {
                        roles.Add(role);
                    }
                    authenticationRequest.Role.Add(roles);
                }
                // Only the IsOk flag of this check is used; the rest of its result is not
                // returned.
                var refreshCheck = JwtAuthenticationManager.RefreshToken(authenticationRequest);
                if (refreshCheck.Error.IsOk)
                {
                    // The same request then goes to Authenticate, which produces the new response.
                    var jwtModel = JwtAuthenticationManager.Authenticate(authenticationRequest);
                    return await Task.FromResult(jwtModel);
                }
                else
                {
                    // Every refusal by the manager, whatever its reason, becomes the same 400
                    // reply.
                    return await Task.FromResult(new AuthenticationResponse()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Credenciales Inválidas",
                            Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception e)
            {
                return new AuthenticationResponse()
                {
                    Error = new ErrorModel()
                    {
                        Message = e.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };
            }
        }

        /// <summary>
        /// Activates an account with a one-time code. The user is found by email regardless of
        /// status, and an AccountActivation OTP that was sent and has not expired must exist. A
        /// matching code stores the hash and Activo status, then expires the OTP. Outcomes go in
        /// Response with IsOk, and a code is set only in the catch.
        /// </summary>
        public override async Task<AccountActivateResponse> AccountActivate(AccountActivateRequest request, ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.Users.Where(x=>x.Email == request.Email).FirstOrDefaultAsync();
                if (ifExists != null)
                {
                    // Comparing the User navigation with the loaded entity makes EF filter by the
                    // user's key; if several open OTPs exist only the first one found is checked.
                    var otp = await _db.OtpTrackers.Where(x => x.User == ifExists && x.Purpose == OtpPurpose.AccountActivation && x.IsSend == true && x.IsExpired == false)
                        .FirstOrDefaultAsync();
                    if (otp != null)
                    {
                        // The sent code is compared as an integer through Convert.ToInt32; a value
                        // that cannot be converted throws and the catch returns a 500 response.
                        if (otp.Code == Convert.ToInt32(request.Otp))
                        {
                            // Same hashing as in ResetPassword, applied to request.PasswordHash.
                            string passwordHash = PasswordHasherRegistry.GenerateHash(request.PasswordHash);
                            ifExists.Status = Status.Activo;
                            ifExists.PasswordHash = passwordHash;
                            ifExists.LastPasswordUpdated = DateTime.Now;
                            _db.Users.Update(ifExists);
                            // The user change is committed before the OTP is touched, so if the
                            // second save below fails the account is already active while the OTP
                            // remains open.
                            await _db.SaveChangesAsync();
                            otp.IsExpired = true;
                            otp.DateUpdated = DateTime.Now;
                            _db.OtpTrackers.Update(otp);
                            // The second save persists IsExpired, so the same code no longer
                            // matches the open-OTP query.
                            await _db.SaveChangesAsync();
                            return await Task.FromResult(new AccountActivateResponse()
                                { Response = "Bienvenido "+ifExists.FirstName+ifExists.LastName+". Tu cuenta se activo con éxito. Por favor inicia sesión.", Error = new ErrorModel()
                                { IsOk = true}});
                        }
                        // A wrong code leaves the OTP open, and this method sets no limit on
                        // retries.
                        return await Task.FromResult(new AccountActivateResponse()
                            { Response = "Código de Verificación Inválido.", Error = new ErrorModel()
                            { IsOk = false}});
                    }
                    // Reached whenever no open OTP exists, which covers an already activated
                    // account but also one whose OTP expired or was never sent.
                    return await Task.FromResult(new AccountActivateResponse()
                        { Response = "Tu cuenta ya ha sido activada.", Error = new ErrorModel() { IsOk = false}});
                }
                return await Task.FromResult(new AccountActivateResponse()
                    { Response = "Correo no registrado.", Error = new ErrorModel() { IsOk = false}});
            }
            catch (Exception e)
            {
                return await Task.FromResult(new AccountActivateResponse()
                    { Response = e.Message, Error = new ErrorModel() { Message = e.Message, Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError), IsOk = false}});
            }
        }

        /// <summary>
        /// Stores a push token in two places: the user's DeviceToken column and a FirebaseToken
        /// row, which is created when missing. One SaveChangesAsync commits both.
        /// </summary>
        public override async Task<DeviceTokenResponse> AppDeviceTokenUpdate(DeviceTokenRequest request,
            ServerCallContext context)
        {
            try
            {
                // Guid.Parse throws on a malformed id, which the catch turns into a 500 response.
                var ifExists = await _db.Users.Where(x=>x.UserId == Guid.Parse(request.UserId)).FirstOrDefaultAsync();
                if (ifExists != null)
                {
                    ifExists.DeviceToken = request.DeviceToken;
                    // SingleOrDefaultAsync throws when more than one row exists for the user, so
                    // at most one row per user is expected.
                    var fireToken = await _db.FirebaseToken.SingleOrDefaultAsync(i => i.UserId == ifExists.UserId);
                    // Adding and assigning in one statement lets the next line set the token on
                    // the row whether it was found or just created.
                    if (fireToken is null) _db.FirebaseToken.Add(fireToken = new FirebaseTokenReq { UserId = ifExists.UserId });
                    fireToken.FirebaseDeviceToken = request.DeviceToken;
                    // Also writes the DeviceToken change, which is tracked on the user loaded
                    // above.
                    await _db.SaveChangesAsync();
                    return await Task.FromResult(new DeviceTokenResponse()
                        { Response = "Notificaciones Push activadas.", Error = new ErrorModel() { IsOk = true}});
                }
                // An id that parses but matches no user returns IsOk false, with no error code.
                return await Task.FromResult(new DeviceTokenResponse()
                    { Response = "Id de Usuario no encontrado.", Error = new ErrorModel() { IsOk = false}});
            }
            catch (Exception e)
            {
                return await Task.FromResult(new DeviceTokenResponse()
                    { Response = e.Message, Error = new ErrorModel() { Message = e.Message, Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError), IsOk = false}});
            }
        }

        /// <summary>
        /// Deactivates an account by setting Status to Inactivo while keeping the row. The logins
        /// filter on Activo and stop matching the user, while ForgotPassword, RefreshToken and
        /// AccountActivate look users up without a status filter.
        /// </summary>
        public override async Task<InactiveResponse> AppInactiveAccount(InactiveRequest request,
            ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.Users.Where(x=>x.UserId == Guid.Parse(request.Id)).FirstOrDefaultAsync();
                if (ifExists != null)
                {
                    ifExists.Status = Status.Inactivo;
                    // The status change is tracked on the loaded entity, so SaveChangesAsync
                    // writes it without an Update call.
                    await _db.SaveChangesAsync();
                    return await Task.FromResult(new InactiveResponse()
                        { Response = "Tu cuenta ha sido eliminada con éxito.", Error = new ErrorModel() { IsOk = true}});
                }
                // Returned when no user has the given id; a malformed id instead throws and
                // reaches the catch.
                return await Task.FromResult(new InactiveResponse()
                    { Response = "Error en la eliminación de la cuenta, contáctese con el administrador.", Error = new ErrorModel() { IsOk = false}});
            }
            catch (Exception e)
            {
                return await Task.FromResult(new InactiveResponse()
                    { Response = e.Message, Error = new ErrorModel() { Message = e.Message, Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError), IsOk = false}});
            }
        }
    }
}
