/*
 * Serves the announcement gRPC endpoints: it creates, updates, reads, lists and deletes
 * announcements and their attached documents through one EF Core context. InsertAnnouncement
 * resolves recipients from a single unit, one building or a whole residence, notifies each
 * recipient, and stores the recipients as a JSON array in the announcement's Users column. The
 * read methods turn stored rows back into AnnouncementRequest messages by deserializing that JSON
 * and copying document bytes into ByteStrings. The per-user queries find rows by searching that
 * JSON text for a user id. Every method catches exceptions and reports them in an ErrorModel with
 * an HTTP-style code instead of a gRPC status.
 */
#nullable disable
using System.Net;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Extensions;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility.Models;
using WhatsAppSender;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Overrides the generated RpcAnnouncement base. Each RPC returns its outcome inside the
    /// response message (IsOk, Response or Error), so callers must inspect the payload rather than
    /// the call status. The EnsureSelfOrStaff calls are the exception, because they run outside the
    /// try blocks.
    /// </summary>
    public class AnnouncementService : RpcAnnouncement.RpcAnnouncementBase
    {
        /// <summary>
        /// Shared by every method. Write paths call SaveChangesAsync themselves, often several
        /// times in one request, so no single transaction wraps a whole RPC.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        /// <summary>
        /// Both dependencies come in through the constructor, so one service instance works against
        /// one context.
        /// </summary>
        public AnnouncementService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Only these staff roles may create announcements; holding any one of the comma-separated
        /// roles satisfies the attribute.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<AnnouncementResponse> InsertAnnouncement(AnnouncementRequest request, ServerCallContext context)
        {
            // Any exception below ends in the catch and becomes an InternalServerError-coded
            // response. This includes a FormatException from Guid.Parse on an id that is not a
            // GUID.
            try
            {
                // Collects every recipient found by the chosen branch. It is serialized into
                // Announcement.Users, which the read methods later deserialize and the per-user
                // queries search as text.
                var users = new List<UserRequestData>();

                // Stays null when ResidenceId is empty, so the announcement is then stored with no
                // residence.
                Residence residence = null;
                // One notifier instance is reused for every recipient in this call.
                SendNotification instanceNotification = new();

                // ResidenceId is optional for the unit and building branches. The residence branch
                // below parses it again without this check.
                if(request.ResidenceId != null && request.ResidenceId != "")
                {
                    // Guid.Parse throws on a malformed id. An unknown id makes FindAsync yield
                    // null, which leaves the announcement unlinked to any residence.
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }


                // Users carries a unit id here, not a user id. When it differs from Guid.Empty,
                // only that unit's occupant is targeted; otherwise Building is checked, and if
                // that also equals Guid.Empty the whole residence is used. Users must always parse
                // as a GUID, and Building must parse whenever this test fails.
                if (Guid.Parse(request.Users) != Guid.Empty)
                {
                    // Include loads the unit's User navigation so its UserId can be read. The user
                    // row is then fetched by key to reach the token, phone and identity fields.
                    var unit = await _db.Units.Include(i => i.User).FirstOrDefaultAsync(i => i.UnitId == Guid.Parse(request.Users));
                    // When the unit id matches no unit, nothing is stored or sent, yet the call
                    // still reports success.
                    if (unit != null)
                    {
                        // The announcement below is created even when the unit has no matching
                        // user, because the save sits outside this check; it then holds an empty
                        // recipient array.
                        var user = await _db.Users.FindAsync(unit.User?.UserId);
                        if (user != null)
                        {
                            // Only identity fields are copied into the stored snapshot. The device
                            // token and phone number used for sending are not persisted with the
                            // announcement.
                            users.Add(
                                new UserRequestData
                                {
                                    UserId = user.UserId.ToString(),
                                    FirstName = user.FirstName,
                                    LastName = user.LastName,
                                    Email = user.Email,
                                    NRIC = user.NRIC,
                                    Passport = user.Passport
                                }
                                );

                            // Both sends happen before the announcement is saved. A recipient can
                            // therefore be notified even if a later save throws and the call
                            // returns an error.
                            instanceNotification.HitNotification(user.DeviceToken, request.Title, request.Description);
                            WhatsAppService.WhatsAppNotificaciones(user.PhoneNumber, request.Title, request.Description);

                        }

                        // Formatting.None produces single-line JSON, and
                        // ReferenceLoopHandling.Ignore skips self-references.
                        // GetAnnouncementByUserId and GetNoticeByUserId later search this text for
                        // a user id.
                        var usersAssign = JsonConvert.SerializeObject(users, Formatting.None, new JsonSerializerSettings()
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                        });

                        // CreatedByUserId must parse as a GUID. DateCreated uses local server
                        // time, and DateModified stays unset until an update.
                        var announcement = new Announcement
                        {
                            AnnouncementId = Guid.NewGuid(),
                            Users = usersAssign,
                            Residence = residence,
                            Title = request.Title,
                            Description = request.Description,
                            CreatedByUserId = Guid.Parse(request.CreatedByUserId),
                            DateCreated = DateTime.Now,
                            AnnouncementType = request.AnnouncementType
                        };
                        _db.Announcements.Add(announcement);
                        // The announcement is saved before its documents. Each document then gets
                        // its own save, so a failure midway keeps the announcement and the
                        // documents already saved.
                        await _db.SaveChangesAsync();

                        if (request.AnnouncementDocs.Count != 0)
                        {
                            foreach (var doc in request.AnnouncementDocs)
                            {
                                // The bytes are copied out of the protobuf ByteString into a plain
                                // array for storage.
                                var announcementDoc = new AnnouncementDocs
                                {
                                    AnnouncementDocId = Guid.NewGuid(),
                                    File = doc.File.ToArray(),
                                    FileName = doc.FileName,
                                    FileType = doc.FileType,
                                    Announcement = announcement
                                };

                                // The document references the announcement object, so EF Core
                                // takes the foreign key from it when saving.
                                _db.AnnouncementDocs.Add(announcementDoc);
                                await _db.SaveChangesAsync();

                            }
                        }
                    }
                }
                else if (Guid.Parse(request.Building) != Guid.Empty)
                {
                    // Only units of the requested building whose status is Usavailable are
                    // considered. Occupants of units with any other status never receive the
                    // announcement.
                    var units = await _db.Units.Include(i => i.User).Where(i => i.Building.BuildingId == Guid.Parse(request.Building) && i.UnitStatus == UnitStatusModel.Usavailable).ToListAsync();

                    // If the building has no such units, nothing is stored and success is still
                    // returned. If units exist but none has a user, an announcement with an empty
                    // recipient array is stored.
                    if (units.Count != 0)
                    {
                        foreach (var unit in units)
                        {

                            // Re-reads each occupant by key, which costs one query per unit. A
                            // user linked to several units is added once per unit, so the stored
                            // array can hold duplicates.
                            var user = await _db.Users.FindAsync(unit.User?.UserId);
                            if (user != null)
                            {
                                users.Add(
                                    new UserRequestData
                                    {
                                        UserId = user.UserId.ToString(),
                                        FirstName = user.FirstName,
                                        LastName = user.LastName,
                                        Email = user.Email,
                                        NRIC = user.NRIC,
                                        Passport = user.Passport
                                    }
                                    );

                                // Notifications go out per recipient inside the loop, before
                                // anything is saved.
                                instanceNotification.HitNotification(user.DeviceToken, request.Title, request.Description);
                                WhatsAppService.WhatsAppNotificaciones(user.PhoneNumber, request.Title, request.Description);
                            }
                        }

                        // Same serialization as in the unit branch, now holding every occupant
                        // found in the building.
                        var usersAssign = JsonConvert.SerializeObject(users, Formatting.None, new JsonSerializerSettings()
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                        });

                        // Built the same way as in the unit branch. Residence may still be null if
                        // ResidenceId was empty.
                        var announcement = new Announcement
                        {
                            AnnouncementId = Guid.NewGuid(),
                            Users = usersAssign,
                            Residence = residence,
                            Title = request.Title,
                            Description = request.Description,
                            CreatedByUserId = Guid.Parse(request.CreatedByUserId),
                            DateCreated = DateTime.Now,
                            AnnouncementType = request.AnnouncementType
                        };
                        _db.Announcements.Add(announcement);
                        // The parent is saved first, then each document is saved separately, as in
                        // the unit branch.
                        await _db.SaveChangesAsync();

                        if (request.AnnouncementDocs.Count != 0)
                        {
                            foreach (var doc in request.AnnouncementDocs)
                            {
                                var announcementDoc = new AnnouncementDocs
                                {
                                    AnnouncementDocId = Guid.NewGuid(),
                                    File = doc.File.ToArray(),
                                    FileName = doc.FileName,
                                    FileType = doc.FileType,
                                    Announcement = announcement
                                };

                                _db.AnnouncementDocs.Add(announcementDoc);
                                await _db.SaveChangesAsync();
                            }
                        }
                    }
                }
                else
                {

                    // Residence-wide branch. Guid.Parse throws here when ResidenceId is empty, and
                    // the catch turns that into an error response. Every building linked to the
                    // residence is then walked.
                    var buildings = await _db.Buildings.Where(b => b.Residence.ResidenceId == Guid.Parse(request.ResidenceId)).ToListAsync();

                    foreach (var building in buildings)
                    {
                        // Applies the same Usavailable filter per building. Recipients from all
                        // buildings accumulate in one list, so a user with units in two buildings
                        // appears twice.
                        var units = await _db.Units.Include(i => i.User).Where(i => i.Building.BuildingId == building.BuildingId && i.UnitStatus == UnitStatusModel.Usavailable).ToListAsync();

                        if (units.Count != 0)
                        {
                            foreach (var unit in units)
                            {

                                // Runs one lookup per unit. Units without a user add nothing and
                                // send nothing.
                                var user = await _db.Users.FindAsync(unit.User?.UserId);
                                if (user != null)
                                {
                                    users.Add(
                                        new UserRequestData
                                        {
                                            UserId = user.UserId.ToString(),
                                            FirstName = user.FirstName,
                                            LastName = user.LastName,
                                            Email = user.Email,
                                            NRIC = user.NRIC,
                                            Passport = user.Passport
                                        }
                                        );

                                    // Sends are made per recipient while walking the buildings,
                                    // before the announcement exists in the database.
                                    instanceNotification.HitNotification(user.DeviceToken, request.Title, request.Description);
                                    WhatsAppService.WhatsAppNotificaciones(user.PhoneNumber, request.Title, request.Description);

                                }


                            }

                        }

                    }

                    // Unlike the other two branches, this one stores nothing when no recipient was
                    // found, although the call still reports success.
                    if (users.Count > 0)
                    {
                        var usersAssign = JsonConvert.SerializeObject(users, Formatting.None, new JsonSerializerSettings()
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                        });

                        // Creates a single announcement for the whole residence, carrying every
                        // recipient gathered across its buildings.
                        var announcement = new Announcement
                        {
                            AnnouncementId = Guid.NewGuid(),
                            Users = usersAssign,
                            Residence = residence,
                            Title = request.Title,
                            Description = request.Description,
                            CreatedByUserId = Guid.Parse(request.CreatedByUserId),
                            DateCreated = DateTime.Now,
                            AnnouncementType = request.AnnouncementType
                        };
                        _db.Announcements.Add(announcement);
                        await _db.SaveChangesAsync();

                        if (request.AnnouncementDocs.Count != 0)
                        {
                            foreach (var doc in request.AnnouncementDocs)
                            {
                                var announcementDoc = new AnnouncementDocs
                                {
                                    AnnouncementDocId = Guid.NewGuid(),
                                    File = doc.File.ToArray(),
                                    FileName = doc.FileName,
                                    FileType = doc.FileType,
                                    Announcement = announcement
                                };

                                _db.AnnouncementDocs.Add(announcementDoc);
                                // Saves one document at a time after the parent, as in the other
                                // branches.
                                await _db.SaveChangesAsync();
                            }

                        }
                    }
                    
                }


                // Reached by every branch that did not throw, including those that stored nothing.
                // Task.FromResult only wraps an existing value, so the await adds no work.
                return await Task.FromResult(new AnnouncementResponse
                {
                    IsOk = true,
                    Response = "Anuncio creado exitosamente. ",
                });
            }
            catch (Exception ex)
            {
                // Message joins the exception text and its inner message. With no inner exception
                // it ends in a trailing space, for example "Timeout ". Code is the integer 500.
                return await Task.FromResult(new AnnouncementResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Updates are restricted to the same staff roles as creation.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<AnnouncementResponse> UpdateAnnouncement(AnnouncementRequest request, ServerCallContext context)
        {
            try
            {
                // AnnouncementId must parse as a GUID. A missing row is only reported after the
                // recipient list below has been built.
                var ifExists = await _db.Announcements.FirstOrDefaultAsync(x => x.AnnouncementId == Guid.Parse(request.AnnouncementId));

                var users = new List<UserRequestData>();
                // Rebuilds the recipient snapshot from the ids in UserList and drops ids with no
                // matching user. Sending three ids of which one is unknown stores two entries.
                foreach (var user in request.UserList)
                {
                    var data = await _db.Users.FindAsync(Guid.Parse(user.UserId));
                    if (data != null)
                    {
                        users.Add(
                        new UserRequestData
                        {
                            UserId = data.UserId.ToString(),
                            FirstName = data.FirstName,
                            LastName = data.LastName,
                            Email = data.Email,
                            NRIC = data.NRIC,
                            Passport = data.Passport
                        }
                        );
                    }
                }

                // Serialized even when the announcement does not exist. The result is used only
                // when UserList is non-empty.
                var usersAssign = JsonConvert.SerializeObject(users, Formatting.None, new JsonSerializerSettings()
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                });

                if (ifExists != null)
                {
                    //ACTUALIZAR DATO/S DE NUESTRA TABLA ifExists 
                    ifExists.Title = !string.IsNullOrEmpty(request.Title) ? request.Title : ifExists.Title;
                    // Title keeps its old value when the request sends an empty one. Description
                    // is taken whenever it is not null; generated protobuf strings default to
                    // empty, so an empty description replaces the stored text.
                    ifExists.Description = request.Description != null ? request.Description : ifExists.Description;
                    // The test uses the request's count, not the resolved list. A UserList made
                    // only of unknown ids therefore still replaces the recipients with an empty
                    // array.
                    ifExists.Users = request.UserList.Count > 0 ? usersAssign : ifExists.Users;
                    // Zero is the enum default, so an AnnouncementType of 0 keeps the stored type.
                    ifExists.AnnouncementType = request.AnnouncementType != 0 ? request.AnnouncementType : ifExists.AnnouncementType;
                    // Only updates stamp DateModified, using local server time.
                    ifExists.DateModified = DateTime.Now;

                    // The field changes are saved before the documents are touched, so a later
                    // document failure leaves them in place.
                    _db.Announcements.Update(ifExists);
                    await _db.SaveChangesAsync();

                    // Documents are replaced as a whole only when at least one is sent. An empty
                    // list leaves the existing documents as they are.
                    if (request.AnnouncementDocs.Count() > 0)
                    {
                        // Comparing the navigation to the tracked entity lets EF Core filter on
                        // its key.
                        var announcementDocs = await _db.AnnouncementDocs.Where(x => x.Announcement == ifExists).ToListAsync();

                        if (announcementDocs.Count != 0)
                        {
                            // Old documents are deleted and saved before the new ones are
                            // inserted. If an insert then fails, the announcement is left with
                            // only the documents added so far.
                            _db.AnnouncementDocs.RemoveRange(announcementDocs);
                            await _db.SaveChangesAsync();
                        }

                        foreach (var doc in request.AnnouncementDocs)
                        {
                            var announcementDocInsert = new AnnouncementDocs
                            {
                                AnnouncementDocId = Guid.NewGuid(),
                                File = doc.File.ToArray(),
                                FileName = doc.FileName,
                                FileType = doc.FileType,
                                Announcement = ifExists
                            };

                            _db.AnnouncementDocs.Add(announcementDocInsert);
                            // Each new document is saved separately, as on insert.
                            await _db.SaveChangesAsync();
                        }

                    }

                    // Returns success after the field changes and any document replacement have
                    // been saved.
                    return await Task.FromResult(new AnnouncementResponse
                    {
                        IsOk = true,
                        Response = "Anuncio actualizado exitosamente.",

                    });
                }
                else
                {
                    // A missing announcement is reported in the payload with a NotFound code, not
                    // as a gRPC status.
                    return await Task.FromResult(new AnnouncementResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Error en la actualización del anuncio.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new AnnouncementResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Reading a single announcement by id is limited to staff roles. Users reach announcements
        /// through the per-user list methods.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<AnnouncementRequest> GetAnnouncementById(AnnouncementLookupModel request, ServerCallContext context)
        {
            try
            {
                // The request message type doubles as the response shape, so the found fields,
                // recipients and documents are filled onto it.
                var announcementRequest = new AnnouncementRequest();

                // Guid.Parse throws on a malformed id, which leads to the InternalServerError path
                // rather than NotFound.
                var announcement = await _db.Announcements.FirstOrDefaultAsync(i => i.AnnouncementId == Guid.Parse(request.AnnouncementId));

                if (announcement != null)
                {
                    announcementRequest.AnnouncementId = announcement.AnnouncementId.ToString();
                    announcementRequest.Title = announcement.Title;
                    announcementRequest.Description = announcement.Description;
                    announcementRequest.AnnouncementType = announcement.AnnouncementType;

                    // Users holds the JSON written by insert or update. A null column, or JSON
                    // that deserializes to null, leaves UserList empty.
                    if (announcement.Users != null)
                    {
                        var usersList = JsonConvert.DeserializeObject<List<UserRequestData>>(announcement.Users);
                        if (usersList != null)
                        {
                            // RepeatedField.Add accepts a sequence and appends each deserialized
                            // entry.
                            announcementRequest.UserList.Add(usersList);
                        }
                    }

                    // The query above has no Include for AnnouncementDocs. Whatever the collection
                    // holds when read is copied, and a null collection is skipped.
                    if (announcement.AnnouncementDocs != null)
                    {
                        var announcementDocs = new List<AnnouncementDocsModel>();
                        foreach (var doc in announcement.AnnouncementDocs)
                        {
                            // ByteString.CopyFrom copies the stored bytes into an immutable
                            // protobuf buffer for the response.
                            var announcementDoc = new AnnouncementDocsModel
                            {
                                AnnouncementDocId = doc.AnnouncementDocId.ToString(),
                                File = ByteString.CopyFrom(doc?.File),
                                FileName = doc?.FileName,
                                FileType = doc?.FileType,
                            };

                            announcementDocs.Add(announcementDoc);
                        }

                        announcementRequest.AnnouncementDocs.Add(announcementDocs);
                    }


                    return await Task.FromResult(announcementRequest);
                }
                else
                {
                    // The not-found response carries only Error. All other fields stay at their
                    // protobuf defaults.
                    return await Task.FromResult(new AnnouncementRequest
                    {
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }


            }
            catch (Exception ex)
            {
                return await Task.FromResult(new AnnouncementRequest
                {
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// The User role is admitted here, and EnsureSelfOrStaff further restricts which id such a
        /// caller may query.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<AnnouncementsList> GetAnnouncementByUserId(AnnouncementRequest request, ServerCallContext context)
        {
            // Runs before the try, so anything it throws is not turned into an ErrorModel and
            // reaches the caller as a failed call. Here request.Users carries the user id being
            // looked up.
            context.EnsureSelfOrStaff(request.Users);
            try
            {


                var announcementsList = new AnnouncementsList();
                var announcementsListResponse = new List<AnnouncementRequest>();

                // Users is JSON text, so Contains is a substring search for the id anywhere in the
                // serialized recipient list. A user matches every announcement whose stored array
                // mentions that id. Only rows of type Announcement are returned.
                var announcements = await _db.Announcements.Where(x =>
                 x.Users.Contains(request.Users) &&
                 x.AnnouncementType == AnnouncementTypeModel.Announcement)
                 .ToListAsync();


                // No match is reported with code NoContent and IsOk false, not as an empty
                // successful list.
                if (announcements.Count != 0)
                {
                    foreach (var announcement in announcements)
                    {
                        // DateCreated is formatted with DateTime.ToString, so its text follows the
                        // server's current culture.
                        var list = new AnnouncementRequest
                        {
                            AnnouncementId = announcement.AnnouncementId.ToString(),
                            Title = announcement.Title,
                            Description = announcement.Description,
                            DateCreated = announcement.DateCreated.ToString(),
                            AnnouncementType = announcement.AnnouncementType
                        };

                        // Restores the stored recipient snapshot, which gives each returned item
                        // the full recipient list and not just the caller.
                        if (announcement.Users != null)
                        {
                            var usersList = JsonConvert.DeserializeObject<List<UserRequestData>>(announcement.Users);
                            if (usersList != null)
                            {
                                list.UserList.Add(usersList);
                            }
                        }

                        // The documents are read from the navigation with no Include on the query,
                        // and a null collection is skipped.
                        if (announcement.AnnouncementDocs != null)
                        {
                            var announcementDocs = new List<AnnouncementDocsModel>();
                            foreach (var doc in announcement.AnnouncementDocs)
                            {
                                // Each document's bytes are copied into a ByteString, so every
                                // listed announcement carries its full file contents.
                                var announcementDoc = new AnnouncementDocsModel
                                {
                                    AnnouncementDocId = doc.AnnouncementDocId.ToString(),
                                    File = ByteString.CopyFrom(doc?.File),
                                    FileName = doc?.FileName,
                                    FileType = doc?.FileType,
                                };

                                announcementDocs.Add(announcementDoc);

                            }

                            list.AnnouncementDocs.Add(announcementDocs);
                        }


                        announcementsListResponse.Add(list);
                    }

                    // Items is filled once, after every row has been mapped.
                    announcementsList.Items.AddRange(announcementsListResponse);
                    return await Task.FromResult(announcementsList);
                }
                else
                {
                    announcementsList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(announcementsList);
                }


            }
            catch (Exception ex)
            {
                // A fresh list is built because the one in the try block is out of scope. Items
                // mapped before the failure are discarded.
                var announcementsList = new AnnouncementsList();
                announcementsList.Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(announcementsList);
            }
        }

        /// <summary>
        /// Works like GetAnnouncementByUserId, but returns Notice rows instead of Announcement
        /// rows.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<AnnouncementsList> GetNoticeByUserId(AnnouncementRequest request, ServerCallContext context)
        {
            // Also runs outside the try block, so its failures bypass the ErrorModel path.
            context.EnsureSelfOrStaff(request.Users);
            try
            {
                var announcementsList = new AnnouncementsList();
                var announcementsListResponse = new List<AnnouncementRequest>();

                // Applies the same substring search over the JSON Users text, restricted to the
                // Notice type.
                var announcements = await _db.Announcements.Where(x =>
                    x.Users.Contains(request.Users) && x.AnnouncementType == AnnouncementTypeModel.Notice)
                   .ToListAsync();


                // An empty result is reported with a NoContent code and IsOk false.
                if (announcements.Count != 0)
                {
                    foreach (var announcement in announcements)
                    {
                        // DateCreated is culture-formatted text, as in the announcement variant.
                        var list = new AnnouncementRequest
                        {
                            AnnouncementId = announcement.AnnouncementId.ToString(),
                            Title = announcement.Title,
                            Description = announcement.Description,
                            DateCreated = announcement.DateCreated.ToString(),
                            AnnouncementType = announcement.AnnouncementType
                        };

                        if (announcement.Users != null)
                        {
                            var usersList = JsonConvert.DeserializeObject<List<UserRequestData>>(announcement.Users);
                            if (usersList != null)
                            {
                                list.UserList.Add(usersList);
                            }
                        }

                        if (announcement.AnnouncementDocs != null)
                        {
                            var announcementDocs = new List<AnnouncementDocsModel>();
                            foreach (var doc in announcement.AnnouncementDocs)
                            {
                                // Copies the document bytes into the response, so each notice
                                // carries its files inline.
                                var announcementDoc = new AnnouncementDocsModel
                                {
                                    AnnouncementDocId = doc.AnnouncementDocId.ToString(),
                                    File = ByteString.CopyFrom(doc?.File),
                                    FileName = doc?.FileName,
                                    FileType = doc?.FileType,
                                };

                                announcementDocs.Add(announcementDoc);

                            }

                            list.AnnouncementDocs.Add(announcementDocs);
                        }
                        announcementsListResponse.Add(list);
                    }

                    // Items is filled once, after the loop.
                    announcementsList.Items.AddRange(announcementsListResponse);
                    return await Task.FromResult(announcementsList);
                }
                else
                {
                    announcementsList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(announcementsList);
                }

            }
            catch (Exception ex)
            {
                // The error response starts from an empty list, so partial results are dropped.
                var announcementsList = new AnnouncementsList();
                announcementsList.Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(announcementsList);
            }
        }

        /// <summary>
        /// The User role is included in the roles allowed to fetch a document by id.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<AnnouncementDocsModel> GetAnnouncementDocById(AnnouncementDocLookupModel request, ServerCallContext context)
        {
            try
            {
                // Where plus FirstOrDefaultAsync fetches at most one document by its key, and
                // Guid.Parse throws on a malformed id.
                var ifExists = await _db.AnnouncementDocs.Where(i => i.AnnouncementDocId == Guid.Parse(request.AnnouncementDocId)).FirstOrDefaultAsync();
                if (ifExists != null)
                {
                    // ifExists is non-null in this branch, so the null-conditional accesses always
                    // reach the entity.
                    var announcementDoc = new AnnouncementDocsModel
                    {
                        AnnouncementDocId = ifExists.AnnouncementDocId.ToString(),
                        File = ByteString.CopyFrom(ifExists?.File),
                        FileName = ifExists?.FileName,
                        FileType = ifExists?.FileType,

                    };

                    return await Task.FromResult(announcementDoc);

                }
                else
                {
                    // An unknown document id answers NotFound in the payload.
                    return await Task.FromResult(
                   new AnnouncementDocsModel
                   {
                       Error = new ErrorModel
                       {
                           Message = "Registro no encontrado. Id de solicitud inválido.",
                           Code = Convert.ToInt32(HttpStatusCode.NotFound),
                           IsOk = false
                       }
                   });
                }
            }
            catch (Exception ex)
            {
                // Exceptions become an InternalServerError-coded ErrorModel carrying the combined
                // messages.
                return await Task.FromResult(
                                new AnnouncementDocsModel
                                {
                                    Error = new ErrorModel
                                    {
                                        Message = ex.Message + " " + ex.InnerException?.Message,
                                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                                        IsOk = false
                                    }
                                });
            }
        }

        /// <summary>
        /// Lists every announcement of one residence, of both types, and is limited to staff roles.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<AnnouncementsList> GetAllAnnouncements(ResAnnouncementLookupModel request, ServerCallContext context)
        {
            try
            {
                var announcementsList = new AnnouncementsList();
                var announcementsListResponse = new List<AnnouncementRequest>();

                // Starts as a new, unsaved Residence and is replaced by the lookup result when
                // ResidenceId is set. If FindAsync finds nothing, it becomes null and the filter
                // then matches announcements stored without a residence.
                var residence = new Residence();

                if(request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }

                // Comparing the navigation to an entity makes EF Core filter by that entity's key.
                var announcements = await _db.Announcements.Where(x => x.Residence == residence).ToListAsync();

                // An empty result is reported with NoContent and IsOk false.
                if (announcements.Count != 0)
                {
                    foreach (var announcement in announcements)
                    {
                        // Unlike the per-user lists, no type filter applies, so each item's
                        // AnnouncementType tells Announcement and Notice apart.
                        var list = new AnnouncementRequest
                        {
                            AnnouncementId = announcement.AnnouncementId.ToString(),
                            Title = announcement.Title,
                            Description = announcement.Description,
                            AnnouncementType = announcement.AnnouncementType,
                            DateCreated = announcement.DateCreated.ToString()
                        };

                        if (announcement.Users != null)
                        {
                            var usersList = JsonConvert.DeserializeObject<List<UserRequestData>>(announcement.Users);
                            if (usersList != null)
                            {
                                list.UserList.Add(usersList);
                            }
                        }

                        // Copies each document's bytes inline, so this list grows with the size of
                        // every attachment.
                        if (announcement.AnnouncementDocs != null)
                        {
                            var announcementDocs = new List<AnnouncementDocsModel>();
                            foreach (var doc in announcement.AnnouncementDocs)
                            {
                                var announcementDoc = new AnnouncementDocsModel
                                {
                                    AnnouncementDocId = doc.AnnouncementDocId.ToString(),
                                    File = ByteString.CopyFrom(doc?.File),
                                    FileName = doc?.FileName,
                                    FileType = doc?.FileType,
                                };

                                announcementDocs.Add(announcementDoc);

                            }

                            list.AnnouncementDocs.Add(announcementDocs);
                        }

                        announcementsListResponse.Add(list);
                    }

                    // Items is filled once, after all rows have been mapped.
                    announcementsList.Items.AddRange(announcementsListResponse);
                    return await Task.FromResult(announcementsList);
                }
                else
                {
                    announcementsList.Error = new ErrorModel
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(announcementsList);
                }

            }
            catch (Exception ex)
            {
                // A new list is built for the error, and rows mapped before the exception are not
                // returned.
                var announcementsList = new AnnouncementsList();
                announcementsList.Error = new ErrorModel
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(announcementsList);
            }
        }

        /// <summary>
        /// Deleting is limited to staff roles.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<AnnouncementResponse> DeleteAnnouncement(AnnouncementLookupModel request, ServerCallContext context)
        {
            try
            {
                // Guid.Parse throws on a malformed id. An unknown id answers NotFound in the
                // payload.
                var ifExists = await _db.Announcements.FirstOrDefaultAsync(x => x.AnnouncementId == Guid.Parse(request.AnnouncementId));
                if (ifExists == null) return await Task.FromResult(new AnnouncementResponse { IsOk = false, Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

                // Documents are removed and saved first, so the announcement has no dependent rows
                // when it is deleted. The two saves are separate, so a failure in the second
                // leaves the documents gone and the announcement in place.
                var announcementDocs = await _db.AnnouncementDocs.Where(x => x.Announcement == ifExists).ToListAsync();

                if (announcementDocs.Count != 0)
                {
                    _db.AnnouncementDocs.RemoveRange(announcementDocs);
                    await _db.SaveChangesAsync();
                }


                // Removes the announcement itself once its documents are gone.
                _db.Announcements.Remove(ifExists);
                await _db.SaveChangesAsync();

                // Success is returned only after both saves complete.
                return await Task.FromResult(new AnnouncementResponse { IsOk = true, Response = "Registro borrado exitosamente" });
            }
            catch (Exception ex)
            {
                // Exceptions, including those from either save, come back as an
                // InternalServerError-coded ErrorModel.
                return await Task.FromResult(new AnnouncementResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

    }
}
