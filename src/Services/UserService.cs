/*
 * Serves the RpcUser gRPC contract over the Users table. It registers a user and sends a WhatsApp
 * one-time code, partially updates a profile, reads one user or lists of users, and deletes a user
 * together with their OTP records. Every method works on the injected AppDbContext directly and
 * maps between User entities and the generated UserRequest message by hand. Most failures are
 * caught and returned inside the reply as an ErrorModel with an HTTP status code and IsOk false,
 * not as a gRPC status. Staff-only effects, such as granting non-User roles or changing Status,
 * are gated on each call by context.CallerIsStaff().
 */
using Grpc.Core;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Extensions;
using SOLRITRA.Utility.Models;
using WhatsAppSender;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Google.Protobuf.WellKnownTypes;
using System.Net.Mail;
using System.Security.Cryptography;
using HandlebarsDotNet;
using Newtonsoft.Json.Linq;
using AccountRole = SOLRITRA.GrpcService.AccountRoleModel;
using Status = SOLRITRA.GrpcService.StatusModel;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// The base class is generated from the RpcUser service definition, and each override here
    /// answers one RPC.
    /// </summary>
    public class UserService : RpcUser.RpcUserBase
    {
        /// <summary>
        /// Methods call SaveChangesAsync on this context themselves, so nothing is persisted unless
        /// a method reaches that call.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        /// <summary>
        /// Both dependencies are supplied by the container, and the constructor only stores them.
        /// </summary>
        public UserService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// AllowAnonymous overrides the Bearer requirement, so unauthenticated callers can
        /// register; any role elevation below still depends on who the caller is.
        /// </summary>
        [Authorize(AuthenticationSchemes = "Bearer")]
        [AllowAnonymous]
        public override async Task<UserResponse> InsertUser(UserRequest request, ServerCallContext context)
        {
            // Email uniqueness is checked here by exact match before any insert; a match skips to
            // the Conflict (409) reply at the end of the method.
            var user = await _db.Users.FirstOrDefaultAsync(x => x.Email == request.Email);
            if (user == null)
            {
                // Everything from building the entity to saving the OTP tracker is inside this
                // try, so a database, template or messaging failure becomes an IsOk false reply
                // with code 500 and the exception text.
                try
                {
                    // New users always start as Pending. FirstName may carry an NRIC after an '=':
                    // for "Ana=S123" the stored FirstName is "Ana", NRIC is "S123" and
                    // request.NRIC is ignored. Without '=', FirstName is stored whole and NRIC
                    // comes from the request. Only the text between the first and second '='
                    // becomes the NRIC.
                    var newUser = new User
                    {
                        UserId = Guid.NewGuid(),
                        FirstName = request.FirstName.Split('=')[0],
                        LastName = request.LastName,
                        DOB = request.DOB,
                        Email = request.Email,
                        Occupation = request.Occupation,
                        Nationality = request.Nationality,
                        Gender = request.Gender,
                        Status = Status.Pending,
                        NRIC = request.FirstName.Contains("=") ? request.FirstName.Split('=')[1] : request.NRIC,
                        Passport = request.Passport,
                        PhoneNumber = request.PhoneNumber,
                        ProfilePicture = request.ProfilePicture.ToByteArray(),
                        CreatedBy = request.CreatedBy,
                        BankName = request.BankName,
                        AccountHolderName = request.AccountHolderName,
                        AccountNumber = request.AccountNumber,
                        RegisteredIP = request.RegisteredIP,
                        RegisteredHostName = request.RegisteredHostName,
                        Terms = request.Terms,
                        ParkingLotNo = request.ParkingLotNo,
                        DateCreated = DateTime.Now
                    };

                    // Requested roles are filtered: AccountRole.User is always kept, and other
                    // roles only when the caller is staff. From a non-staff caller, [User,
                    // Administrator] becomes [User] and [Administrator] alone becomes an empty
                    // list.
                    if (request.Role != null)
                    {
                        var roleList = new List<AccountRole>();

                        foreach (var r in request.Role)
                        {
                            if (r == AccountRole.User || context.CallerIsStaff())
                                roleList.Add(r);
                        }

                        newUser.Role = roleList;
                    }

                    // A non-empty ResidenceId must parse as a Guid, or Guid.Parse throws and the
                    // call ends in the catch. An id with no matching residence leaves the user
                    // without a residence and does not fail.
                    if (!string.IsNullOrEmpty(request.ResidenceId))
                    {
                        var residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                        if (residence != null)
                        {
                            newUser.Residence = residence;
                        }
                    }

                    _db.Users.Add(newUser);
                    // UserId is generated here rather than by the database, so it is already known
                    // for the WhatsApp payload and for the reload below.
                    await _db.SaveChangesAsync();

                    // The upper bound is exclusive, giving 0..999998, and D6 pads the value to six
                    // digits, so 42 becomes "000042".
                    var otp = RandomNumberGenerator.GetInt32(0, 999999).ToString("D6");

                    // The display name drops any '=' suffix from FirstName, matching the FirstName
                    // that was stored.
                    string fullName = request.FirstName.Split('=')[0] + " " + request.LastName;
                    // The register template comes from the project resources and is compiled and
                    // rendered with the name and OTP on every call. Both the raw template and the
                    // rendered text are passed to the sender.
                    var source = SOLRITRA.GrpcService.Properties.Resources.register;
                    var template = Handlebars.Compile(source);
                    var result = template(new { Name = fullName, Otp = otp });

                    // Otp is carried as an integer, so the padded "000042" is passed as 42, while
                    // the rendered text keeps the six-digit form.
                    var sendWhatsAppVM = new SendWhatsAppVM
                    {
                        Name = fullName,
                        UserId = newUser.UserId,
                        Otp = Convert.ToInt32(otp),
                        PhoneNumber = request.PhoneNumber,
                        Purpose = EmailPurpose.AccountRegistrationGuestUser,
                        Type = OtpType.RegisterOtp,
                        Template = source,
                        Handlebars = result
                    };

                    // The returned record describes the send attempt; its Error field is copied
                    // into the tracker and later picks the reply text.
                    var otpModel = await WhatsAppService.WhatsApp(sendWhatsAppVM);

                    // Copies the sender's result field by field into a new OtpTracker entity for
                    // this context to insert.
                    var otpTracker = new OtpTracker()
                    {
                        OtpTrackerId = otpModel.OtpTrackerId,
                        User = otpModel.User,
                        Code = otpModel.Code,
                        FromEmail = otpModel.FromEmail,
                        ToEmail = otpModel.ToEmail,
                        Purpose = otpModel.Purpose,
                        IsSendBy = otpModel.IsSendBy,
                        CcList = otpModel.CcList,
                        IsSend = otpModel.IsSend,
                        IsExpired = otpModel.IsExpired,
                        DateCreated = otpModel.DateCreated,
                        Error = otpModel.Error,
                        Context = otpModel.Context

                    };


                    // Re-reads the just-saved user through _db so the tracker references the
                    // instance this context tracks, not otpModel.User.
                    var savedUser = await _db.Users.FirstOrDefaultAsync(x => x.UserId == newUser.UserId);
                    otpTracker.User = savedUser;

                    // This is the second save: the tracker row is written only after the user row
                    // exists, because the tracker points to that user. If this save fails, the
                    // user is already stored but the caller still gets a 500 reply.
                    _db.OtpTrackers.Add(otpTracker);
                    await _db.SaveChangesAsync();

                    // Both branches report IsOk true because registration itself succeeded; a
                    // non-null tracker Error only switches the text to say the WhatsApp message
                    // could not be sent.
                    return otpTracker.Error != null ? new UserResponse()
                    {
                        IsOk = true,
                        Response = "Bienvenido " + request.FirstName.Split('=')[0] + request.LastName + ". Te has registrado exitosamente. Pero no ha sido posible enviarte el WhatsApp con las instrucciones, contáctate con el administrador."
                    } : new UserResponse()
                    {
                        IsOk = true,
                        Response = "Bienvenido " + request.FirstName.Split('=')[0] + request.LastName + ". Te has registrado exitosamente. Te llegará un WhatsApp con instrucciones."
                    };



                }
                catch (Exception ex)
                {
                    // ex.Message and the inner exception's message are joined by a space; without
                    // an inner exception the text ends in that space.
                    return new UserResponse()
                    {
                        IsOk = false,
                        Error = new ErrorModel()
                        {
                            Message = ex.Message + ' ' + ex.InnerException?.Message,
                            Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                            IsOk = false
                        }
                    };
                }
            }
            else
            {
                // Reached only when the email lookup found an existing row; nothing is written.
                return new UserResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
                    {
                        Message = $"Este correo ya esta registrado en SGR.",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.Conflict),
                        IsOk = false
                    }
                };
            }
        }

        /// <summary>
        /// Ordinary Users may call this too; EnsureSelfOrStaff below decides whether they may act
        /// on the given UserId.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<UserResponse> UpdateUser(UserRequest request, ServerCallContext context)
        {
            // Runs before any lookup, so the check applies whether or not the user exists.
            context.EnsureSelfOrStaff(request.UserId);
            // This Guid.Parse is outside the try, so a malformed UserId throws out of the method
            // rather than producing an ErrorModel. A well-formed but unknown id leads to the
            // NotFound (404) branch.
            var user = await _db.Users.FirstOrDefaultAsync(x => x.UserId == Guid.Parse(request.UserId));
            if (user != null)
            {
                try
                {
                    // This is a partial update: a field changes only when the request carries a
                    // value. An empty string, a null, an empty picture or the enum values Nnull,
                    // Gnull and Snull leave the stored value, which each else branch reassigns
                    // unchanged.
                    if (!string.IsNullOrEmpty(request.FirstName))
                        user.FirstName = request.FirstName;
                    else
                        user.FirstName = user.FirstName;

                    if (!string.IsNullOrEmpty(request.LastName))
                        user.LastName = request.LastName;
                    else
                        user.LastName = user.LastName;


                    if (!string.IsNullOrEmpty(request.Email))
                        user.Email = request.Email;
                    else
                        user.Email = user.Email;

                    if (!string.IsNullOrEmpty(request.DOB))
                        user.DOB = request.DOB;
                    else
                        user.DOB = user.DOB;

                    // Occupation, NRIC, Passport, the bank fields, ModifiedIP, ParkingLotNo and
                    // ModifiedHostName are tested only for null. Any non-null value replaces the
                    // stored one, whereas FirstName, LastName, Email, DOB and PhoneNumber need a
                    // non-empty string.
                    if (request.Occupation != null)
                        user.Occupation = request.Occupation;
                    else
                        user.Occupation = user.Occupation;

                    if (request.Nationality != NationalityModel.Nnull)
                        user.Nationality = request.Nationality;
                    else
                        user.Nationality = user.Nationality;

                    if (request.Gender != GenderModel.Gnull)
                        user.Gender = request.Gender;
                    else
                        user.Gender = user.Gender;

                    // Status changes are accepted only from staff; a Status sent by a non-staff
                    // caller is ignored without an error.
                    if (request.Status != Status.Snull && context.CallerIsStaff())
                        user.Status = request.Status;
                    else
                        user.Status = user.Status;

                    if (request.NRIC != null)
                        user.NRIC = request.NRIC;
                    else
                        user.NRIC = user.NRIC;

                    if (request.Passport != null)
                        user.Passport = request.Passport;
                    else
                        user.Passport = user.Passport;

                    if (!string.IsNullOrEmpty(request.PhoneNumber))
                        user.PhoneNumber = request.PhoneNumber;
                    else
                        user.PhoneNumber = user.PhoneNumber;

                    if (request.BankName != null)
                        user.BankName = request.BankName;
                    else
                        user.BankName = user.BankName;

                    if (request.AccountHolderName != null)
                        user.AccountHolderName = request.AccountHolderName;
                    else
                        user.AccountHolderName = user.AccountHolderName;

                    if (request.AccountNumber != null)
                        user.AccountNumber = request.AccountNumber;
                    else
                        user.AccountNumber = user.AccountNumber;

                    // ProfilePicture is replaced only by a non-empty byte string; sending none
                    // keeps the current image.
                    if (request.ProfilePicture.Count() != 0)
                        user.ProfilePicture = request.ProfilePicture.ToByteArray();
                    else
                        user.ProfilePicture = user.ProfilePicture;

                    // Roles are replaced as a whole, not merged, and only when the caller is staff
                    // and sends at least one role. Unlike InsertUser there is no per-role filter,
                    // because this path is staff-only.
                    if (request.Role.Count > 0 && context.CallerIsStaff())
                    {
                        var roleList = new List<AccountRole>();

                        foreach (var r in request.Role)
                        {
                            roleList.Add(r);
                        }
                        user.Role = roleList;
                    }

                    // A non-empty ModifiedBy must be a Guid; otherwise Guid.Parse throws and the
                    // catch returns a 500 reply.
                    if (!string.IsNullOrEmpty(request.ModifiedBy))
                        user.ModifiedBy = Guid.Parse(request.ModifiedBy);
                    else
                        user.ModifiedBy = user.ModifiedBy;

                    if (request.ModifiedIP != null)
                        user.ModifiedIP = request.ModifiedIP;
                    else
                        user.ModifiedIP = user.ModifiedIP;

                    if (request.ParkingLotNo != null)
                        user.ParkingLotNo = request.ParkingLotNo;
                    else
                        user.ParkingLotNo = user.ParkingLotNo;

                    if (request.ModifiedHostName != null)
                        user.ModifiedHostName = request.ModifiedHostName;
                    else
                        user.ModifiedHostName = user.ModifiedHostName;

                    // ModifiedCount and DateModified change on every pass that reaches here, even
                    // when no field differed from the stored values.
                    user.ModifiedCount = user.ModifiedCount + 1;
                    user.DateModified = DateTime.Now;

                    // An empty id keeps the current residence, and so does an id that finds no
                    // residence; only a residence that is found replaces it.
                    if (!string.IsNullOrEmpty(request.ResidenceId))
                    {
                        var residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                        if (residence != null)
                        {
                            user.Residence = residence;
                        }
                    }
                    else
                    {
                        user.Residence = user.Residence;
                    }

                    // Update marks the entity as modified before the single save that commits all
                    // the field changes above.
                    _db.Users.Update(user);
                    await _db.SaveChangesAsync();

                    // The greeting uses request.FirstName, so a request that leaves FirstName
                    // empty gets a greeting with no name, although the stored name is kept.
                    return await Task.FromResult(new UserResponse()
                    {
                        IsOk = true,
                        Response = "Hola " + request.FirstName + ". Tu perfil se actualizó con éxito."
                    });


                }
                catch (Exception ex)
                {
                    return await Task.FromResult(new UserResponse()
                    {
                        IsOk = false,
                        Error = new ErrorModel()
                        {
                            Message = ex.Message + ' ' + ex.InnerException?.Message,
                            Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                            IsOk = false
                        }
                    });
                }
            }
            else
            {
                // Reached only when the UserId parsed but matched no row.
                return await Task.FromResult(new UserResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
                    {
                        Message = $"Error actualizando perfil.",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });
            }
        }


        /// <summary>
        /// Staff-only read of one user, returned in the same UserRequest message used for writes,
        /// with any error carried in its Error field.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<UserRequest> GetUserById(UserLookupModel request, ServerCallContext context)
        {
            var userRequest = new UserRequest();

            try
            {
                // Guid.Parse is inside the try here, so a malformed id yields a 500 reply rather
                // than a thrown exception.
                var data = await _db.Users.Include(u => u.Units).FirstOrDefaultAsync(i => i.UserId == Guid.Parse(request.UserId));

                // ProfilePicture is not copied in this method, unlike the list methods. First
                // name, last name, email, phone and DOB are coalesced to empty strings.
                if (data != null)
                {
                    userRequest.UserId = data.UserId.ToString();
                    userRequest.FirstName = data.FirstName ?? "";
                    userRequest.LastName = data.LastName ?? "";
                    userRequest.Email = data.Email ?? "";
                    userRequest.NRIC = data.NRIC;
                    userRequest.Passport = data.Passport;
                    userRequest.PhoneNumber = data.PhoneNumber ?? "";
                    userRequest.Status = data.Status;
                    userRequest.DOB = data.DOB ?? "";
                    userRequest.Gender = data.Gender;
                    userRequest.Nationality = data.Nationality;
                    userRequest.Occupation = data.Occupation;
                    userRequest.BankName = data.BankName;
                    userRequest.AccountNumber = data.AccountNumber;
                    userRequest.AccountHolderName = data.AccountHolderName;
                    userRequest.ParkingLotNo = data.ParkingLotNo;

                    // Residence id and name are filled only when the Residence navigation is
                    // populated on the loaded entity; otherwise both keep the message defaults.
                    if (data.Residence != null)
                    {
                        userRequest.ResidenceId = data.Residence.ResidenceId.ToString();
                        userRequest.ResidenceName = data.Residence.ResidenceName ?? "";
                    }

                    // Copies the stored roles into the message's repeated Role field.
                    if (data.Role != null)
                    {
                        var roleList = new List<AccountRoleModel>();

                        foreach (var r in data.Role)
                        {
                            roleList.Add(r);
                        }

                        userRequest.Role.Add(roleList);
                    }

                    return await Task.FromResult(userRequest);
                }
                else
                {
                    // A missing user is reported on the same message type: the UserRequest comes
                    // back empty apart from Error, which carries NotFound (404).
                    userRequest.Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NotFound),
                        IsOk = false
                    };

                    return await Task.FromResult(userRequest);
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new UserRequest()
                {
                    Error = new ErrorModel()
                    {
                        Message = ex.Message + ' ' + ex.InnerException?.Message,
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }

        }

        /// <summary>
        /// Staff-only list of every user that has a residence; users without one are excluded by
        /// the query itself.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<UsersList> GetAllUsers(Empty request, ServerCallContext context)
        {
            var usersList = new UsersList();

            try
            {
                var resultList = await _db.Users.Include(u => u.Units).Where(x => x.Residence != null).ToListAsync();

                // An empty result is not an exception: it returns an empty Items list with Error
                // set to NoContent (204) and IsOk false.
                if (resultList.Count != 0)
                {
                    var users = new List<UserRequest>();

                    // Each row becomes one UserRequest that includes the profile picture, and a
                    // null picture is sent as an empty byte string.
                    foreach (var data in resultList)
                    {
                        var user = new UserRequest()
                        {
                            UserId = data.UserId.ToString(),
                            FirstName = data.FirstName ?? "",
                            LastName = data.LastName ?? "",
                            Email = data.Email ?? "",
                            NRIC = data.NRIC,
                            Passport = data.Passport,
                            PhoneNumber = data.PhoneNumber ?? "",
                            ProfilePicture = Google.Protobuf.ByteString.CopyFrom(data.ProfilePicture ?? new byte[0]),
                            Status = data.Status,
                            DOB = data.DOB ?? "",
                            Gender = data.Gender,
                            Nationality = data.Nationality,
                            Occupation = data.Occupation,
                            BankName = data.BankName,
                            AccountNumber = data.AccountNumber,
                            AccountHolderName = data.AccountHolderName,
                            ParkingLotNo = data.ParkingLotNo,
                            ResidenceId = data.Residence.ResidenceId.ToString()
                        };

                        if (data.Role != null)
                        {
                            var roleList = new List<AccountRoleModel>();

                            foreach (var r in data.Role)
                            {
                                roleList.Add(r);
                            }

                            user.Role.Add(roleList);
                        }

                        users.Add(user);
                    }

                    usersList.Items.AddRange(users);
                    return await Task.FromResult(usersList);
                }
                else
                {
                    usersList.Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(usersList);
                }
            }
            catch (Exception ex)
            {
                usersList.Error = new ErrorModel()
                {
                    Message = ex.Message + ' ' + ex.InnerException?.Message,
                    Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(usersList);
            }
        }

        /// <summary>
        /// Staff-only list of the users linked to one residence, mapped the same way as in
        /// GetAllUsers.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<UsersList> GetAllResidentUsers(ResidenceUserLookupModel request, ServerCallContext context)
        {
            var usersList = new UsersList();

            try
            {
                // residence starts as a new, unsaved Residence and is replaced by the lookup
                // result only when ResidenceId is set. FindAsync yields null for an unknown id.
                var residence = new Residence();

                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }

                // When the lookup returned null, the residence != null test fails for every row,
                // so the list is empty and the caller gets the NoContent (204) error.
                var resultList = await _db.Users.Include(u => u.Units).Where(u => residence != null && u.Residence == residence).ToListAsync();

                if (resultList.Count != 0)
                {
                    var users = new List<UserRequest>();

                    foreach (var data in resultList)
                    {
                        // Same mapping as GetAllUsers, except that ResidenceId is left unset.
                        var user = new UserRequest()
                        {
                            UserId = data.UserId.ToString(),
                            FirstName = data.FirstName ?? "",
                            LastName = data.LastName ?? "",
                            Email = data.Email ?? "",
                            NRIC = data.NRIC,
                            Passport = data.Passport,
                            PhoneNumber = data.PhoneNumber ?? "",
                            ProfilePicture = Google.Protobuf.ByteString.CopyFrom(data.ProfilePicture ?? new byte[0]),
                            Status = data.Status,
                            DOB = data.DOB ?? "",
                            Gender = data.Gender,
                            Nationality = data.Nationality,
                            Occupation = data.Occupation,
                            BankName = data.BankName,
                            AccountNumber = data.AccountNumber,
                            AccountHolderName = data.AccountHolderName,
                            ParkingLotNo = data.ParkingLotNo,
                        };

                        if (data.Role != null)
                        {
                            var roleList = new List<AccountRoleModel>();

                            foreach (var r in data.Role)
                            {
                                roleList.Add(r);
                            }

                            user.Role.Add(roleList);
                        }

                        users.Add(user);
                    }

                    usersList.Items.AddRange(users);
                    return await Task.FromResult(usersList);
                }
                else
                {
                    usersList.Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(usersList);
                }
            }
            catch (Exception ex)
            {
                usersList.Error = new ErrorModel()
                {
                    Message = ex.Message + ' ' + ex.InnerException?.Message,
                    Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                    IsOk = false
                };

                return await Task.FromResult(usersList);
            }
        }


        /// <summary>
        /// Staff-only delete of a user together with the OTP tracker rows that reference them.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<UserResponse> DeleteUser(UserLookupModel request, ServerCallContext context)
        {
            // As in UpdateUser, Guid.Parse here runs outside the try, so a malformed id throws out
            // of the method; an unknown id returns NotFound (404).
            var ifExists = await _db.Users.FirstOrDefaultAsync(x => x.UserId == Guid.Parse(request.UserId));
            if (ifExists == null)
            {
                return await Task.FromResult(new UserResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
                    {
                        Message = $"Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(System.Net.HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });
            }
            else
            {
                try
                {

                    // Trackers that reference this user are removed and saved first, so the user
                    // row is deleted only after no tracker points to it. If the later user save
                    // fails, the trackers are already gone.
                    var otpList = await _db.OtpTrackers.Where(x => x.User == (ifExists)).ToListAsync();

                    if (otpList != null)
                    {
                        _db.OtpTrackers.RemoveRange(otpList);
                        await _db.SaveChangesAsync();
                    }

                    // Removes the instance found above, and the following save commits the delete.
                    _db.Users.Remove((ifExists));
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new UserResponse()
                    {
                        IsOk = true,
                        Response = "Perfil de Usuario eliminado con éxito."
                    });
                }
                catch (Exception ex)
                {
                    return await Task.FromResult(new UserResponse()
                    {
                        IsOk = false,
                        Error = new ErrorModel()
                        {
                            Message = ex.Message + ' ' + ex.InnerException?.Message,
                            Code = Convert.ToInt32(System.Net.HttpStatusCode.InternalServerError),
                            IsOk = false
                        }
                    });
                }
            }
        }

    }
}
