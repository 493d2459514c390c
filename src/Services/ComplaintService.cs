/*
 * Exposes gRPC operations to create, update, read, list, filter and delete complaints and their
 * attached documents, all backed by the injected AppDbContext. Every method converts entity rows
 * into protobuf messages and back, copying file bytes through ByteString in both directions.
 * Failures are not thrown to the caller: each method catches exceptions and returns an ErrorModel
 * inside the normal response, with a 500 code and the exception text, or a 404 or 204 code for
 * missing records. Updates also push a device notification and a WhatsApp message to the
 * complaint's user after the status change is saved.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Utility;
using WhatsAppSender;
using SOLRITRA.Utility.Models;
using System.Net;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// gRPC service implementation whose methods override the generated RpcComplaint base; the
    /// Authorize attribute on each method decides which roles may call it.
    /// </summary>
    public class ComplaintService : RpcComplaint.RpcComplaintBase
    {
        /// <summary>
        /// One context instance per service, shared by every database call within a request; all
        /// reads and writes below go through it and are persisted with SaveChangesAsync.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        /// <summary>
        /// Both dependencies come from dependency injection; the constructor only stores them.
        /// </summary>
        public ComplaintService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Creates a complaint and then its documents, returning a greeting that includes the
        /// user's name.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<ComplaintResponse> InsertComplaint(ComplaintRequest request, ServerCallContext context)
        {
            try
            {
                // User and residence stay null unless both ids are supplied, so a complaint can be
                // stored without either link.
                SOLRITRA.Utility.Models.User user = null;
                SOLRITRA.Utility.Models.Residence residence = null;

                // Both ids must be non-empty before either is looked up; a malformed id makes
                // Guid.Parse throw, which the catch turns into a 500 response, and an unknown id
                // leaves FindAsync returning null.
                if(request.UserId != null && request.UserId != "" && request.ResidenceId != null && request.ResidenceId != "")
                {
                    user = await _db.Users.FindAsync(Guid.Parse(request.UserId));
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }

                SOLRITRA.Utility.Models.Complaint complaint = new SOLRITRA.Utility.Models.Complaint
                {
                    ComplaintId = Guid.NewGuid(),
                    User = user,
                    Residence = residence,
                    Subject = request.Subject,
                    Message = request.Message,
                    Status = request.Status,
                    DateCreated = DateTime.Now
                };

                // The complaint is saved before any document so each document can reference a
                // persisted complaint.
                _db.Complaints.Add(complaint);

                await _db.SaveChangesAsync();

                // Each document is saved in its own SaveChangesAsync call, so a failure partway
                // leaves the complaint and the earlier documents stored while the caller receives
                // an error.
                if (request.ComplaintDocs.Count != 0)
                {
                    foreach (var item in request.ComplaintDocs)
                    {
                        SOLRITRA.Utility.Models.ComplaintDocs complaintDoc = new SOLRITRA.Utility.Models.ComplaintDocs
                        {
                            ComplaintDocId = Guid.NewGuid(),
                            File = item.File.ToArray(),
                            FileName = item.FileName,
                            FileType = item.FileType,
                            Complaint = complaint
                        };

                        _db.ComplaintDocs.Add(complaintDoc);

                        await _db.SaveChangesAsync();
                    }
                }

                // With a null user the ?. operators yield null, which string concatenation treats
                // as empty, so the greeting still builds with blank name parts.
                return await Task.FromResult(new ComplaintResponse { IsOk = true, Response = "Hola, " + user?.FirstName + " " + user?.LastName + " tu queja se creó con éxito." });
            }
            catch (Exception ex)
            {
                // Exception and inner exception messages are joined with a space; when there is no
                // inner exception, the concatenated null adds nothing after that space.
                return await Task.FromResult(new ComplaintResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Changes only the status and modification date of an existing complaint, then notifies
        /// its user through two channels.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<ComplaintResponse> UpdateComplaint(ComplaintRequest request, ServerCallContext context)
        {
            try
            {
                // Created before the lookup, so it exists even on the not-found path where it goes
                // unused.
                SendNotification sendNotification = new SendNotification();

                // Guid.Parse runs inside the query expression, so a malformed id throws and is
                // caught as a 500 error.
                var ifExists = await _db.Complaints.Where(x => x.ComplaintId == Guid.Parse(request.ComplaintId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // A status of 0 keeps the stored value; any other value replaces it. Subject,
                    // message and documents from the request are ignored.
                    ifExists.Status = (request.Status != 0) ? request.Status : ifExists.Status;
                    ifExists.DateModified = DateTime.Now;

                    _db.Complaints.Update(ifExists);

                    await _db.SaveChangesAsync();

                    // The user is read after the save, through the complaint's UserId; for a
                    // complaint stored without a user this yields null, and the null token and
                    // phone number are passed on as they are.
                    var user = await _db.Users.Where(i => i.UserId == ifExists.UserId).FirstOrDefaultAsync();

                    // Both messages are built from request.Status as sent, using the enum's
                    // ToString name.
                    sendNotification.HitNotification(user?.DeviceToken, "Estado de Queja", "El estado de tu queja es " + request.Status.ToString());

                    WhatsAppService.WhatsAppNotificaciones(user?.PhoneNumber, "Estado de Queja", "El estado de tu queja es " + request.Status.ToString());

                    return await Task.FromResult(new ComplaintResponse { IsOk = true, Response = "Estado de queja actualizado con éxito." });
                }

                // Reached only when no complaint matches the id; reported with a 404 code.
                return await Task.FromResult(new ComplaintResponse { IsOk = false, Error = new ErrorModel { Message = "Error actualizando queja.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ComplaintResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Returns one complaint, with its documents, reusing ComplaintRequest as the response
        /// type; the User role is not permitted here.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<ComplaintRequest> GetComplaintById(ComplaintLookupModel request, ServerCallContext context)
        {
            try
            {
                // The query has no Include, so ComplaintDocs is read from whatever the entity
                // holds after the query; the loop below runs only when that navigation is
                // non-null.
                SOLRITRA.Utility.Models.Complaint? exists = await _db.Complaints.Where(i => i.ComplaintId == Guid.Parse(request.ComplaintId)).FirstOrDefaultAsync();

                ComplaintRequest response = new ComplaintRequest();

                if (exists != null)
                {
                    // Only id, subject, message and status are copied; dates, user and residence
                    // are left at their protobuf defaults.
                    response.ComplaintId = exists.ComplaintId.ToString();
                    response.Subject = exists.Subject;
                    response.Message = exists.Message;
                    response.Status = exists.Status;

                    if(exists.ComplaintDocs != null)
                    {
                        List<ComplaintDocsModel> documents = new List<ComplaintDocsModel>();

                        foreach (var item in exists.ComplaintDocs)
                        {
                            ComplaintDocsModel document = new ComplaintDocsModel
                            {
                                ComplaintDocId = item.ComplaintDocId.ToString(),
                                File = Google.Protobuf.ByteString.CopyFrom(item?.File),
                                FileName = item?.FileName,
                                FileType = item?.FileType
                            };

                            documents.Add(document);
                        }

                        // The whole list is added to the repeated field in one call.
                        response.ComplaintDocs.Add(documents);
                    }

                    return await Task.FromResult(response);
                }

                // On a miss the response carries only Error, with every complaint field left
                // empty.
                return await Task.FromResult(new ComplaintRequest { Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ComplaintRequest { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }


        }

        /// <summary>
        /// Returns a single complaint document, including its full file bytes, looked up by its own
        /// id.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<ComplaintDocsModel> GetComplaintDocById(ComplaintDocLookupModel request, ServerCallContext context)
        {
            try
            {
                SOLRITRA.Utility.Models.ComplaintDocs? ifExists = await _db.ComplaintDocs.Where(i => i.ComplaintDocId == Guid.Parse(request.ComplaintDocId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    ComplaintDocsModel complaintDoc = new ComplaintDocsModel
                    {
                        ComplaintDocId = ifExists.ComplaintDocId.ToString(),
                        File = Google.Protobuf.ByteString.CopyFrom(ifExists?.File),
                        FileName = ifExists?.FileName,
                        FileType = ifExists?.FileType
                    };

                    return await Task.FromResult(complaintDoc);
                }

                // A missing document yields a model whose only set field is Error with a 404 code.
                return await Task.FromResult(new ComplaintDocsModel { Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ComplaintDocsModel { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Despite the method name, the lookup key is request.ComplaintId, matched against the
        /// document's parent complaint.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<ComplaintImageResponse> GetComplaintImageByAccountId(ComplaintImageRequest request, ServerCallContext context)
        {
            try
            {
                // Buscar el documento de la queja por el Id proporcionado
                var complaintDoc = await _db.ComplaintDocs
                    .Where(c => c.Complaint.ComplaintId == Guid.Parse(request.ComplaintId))
                    .FirstOrDefaultAsync();

                // A complaint with no documents, or an unknown id, both land here with a 404 code
                // and IsOk false.
                if (complaintDoc == null)
                {
                    return new ComplaintImageResponse
                    {
                        IsOk = false,
                        Message = "No se encontraron documentos para este Id.",
                        Error = new ErrorModel
                        {
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            Message = "No se encontraron documentos asociados con el Id proporcionado."
                        }
                    };
                }

                // Retornar el archivo encontrado
                return new ComplaintImageResponse
                {
                    IsOk = true,
                    Message = "Documentos obtenidos correctamente.",
                    File = Google.Protobuf.ByteString.CopyFrom(complaintDoc.File)
                };
            }
            catch (Exception ex)
            {
                // Manejar excepciones y devolver un error adecuado
                return new ComplaintImageResponse
                {
                    IsOk = false,
                    Message = "Error interno al procesar la solicitud.",
                    Error = new ErrorModel
                    {
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        Message = ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : string.Empty)
                    }
                };
            }
        }

        /// <summary>
        /// Lists every complaint attached to one residence, with each author's name, phone number
        /// and unit label.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<ComplaintsList> GetAllComplaints(ResComplaintLookupModel request, ServerCallContext context)
        {
            // Created outside the try so the catch block can attach an error to the same list it
            // returns.
            ComplaintsList list = new ComplaintsList();

            try
            {
                List<ComplaintRequest> complaints = new List<ComplaintRequest>();

                // When ResidenceId is null, the filter below compares against this new Residence
                // instance instead of a stored one.
                var residence = new Residence();

                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }

                // Include loads each complaint's User in the same query so the mapping loop can
                // read names without further queries.
                var result = await _db.Complaints.Include(u => u.User).Where(x => x.Residence == residence).ToListAsync();

                if (result.Count != 0)
                {
                    foreach (var item in result)
                    {
                        ComplaintRequest complaint = new ComplaintRequest
                        {
                            ComplaintId = item.ComplaintId.ToString(),
                            Subject = item.Subject,
                            Message = item.Message,
                            DateCreated = item.DateCreated.ToString(),
                            DateModified = item.DateModified.ToString(),
                            Status = item.Status
                        };
                        // Complaints without a user get no User message and no unit label.
                        if(item.User != null)
                        {
                            complaint.User = new UserRequest
                            {
                                FirstName = item?.User?.FirstName,
                                LastName = item?.User?.LastName,
                                PhoneNumber = item?.User?.PhoneNumber
                            };

                            // One extra query runs per complaint that has a user, taking the first
                            // unit linked to that user.
                            var unit = await _db.Units.Where(x => x.User == item.User).FirstOrDefaultAsync();

                            // The label joins prefix, floor and number with hyphens, for example
                            // prefix A, floor 3, number 12 gives A-3-12; with no unit, the null
                            // parts become empty and the label is just two hyphens.
                            complaint.UnitNumber = unit?.UnitPrefix + "-" + unit?.UnitFloorNumber + "-" + unit?.UnitNumber;
                        }

                        complaints.Add(complaint);
                    }

                    list.Items.AddRange(complaints);

                    return await Task.FromResult(list);
                }

                // An empty result is reported with a 204 code in Error, while the empty list
                // itself is still returned.
                list.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };

                return await Task.FromResult(list);
            }
            catch (Exception ex)
            {
                list.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(list);
            }
        }

        /// <summary>
        /// Same listing as GetAllComplaints, narrowed to a creation-date range and optionally to
        /// one status, and also returning each complaint's documents.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<ComplaintsList> GetFiltterAllComplaints(ComplaintRequest request, ServerCallContext context)
        {
            ComplaintsList list = new ComplaintsList();

            try
            {
                List<ComplaintRequest> complaints = new List<ComplaintRequest>();

                // DateCreated and DateModified of the request carry the lower and upper range
                // bounds; text that cannot be parsed throws and ends in the 500 branch.
                DateTime fromDate = DateTime.Parse(request.DateCreated);
                DateTime toDate = DateTime.Parse(request.DateModified);

                Residence residence = new Residence();

                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }

                // Both bounds are compared by date only, so the range is inclusive of whole days:
                // a complaint created late in the evening of the upper-bound day still matches.
                var result = await _db.Complaints.Include(u => u.User).Where(x => x.Residence == residence && x.DateCreated.Date >= fromDate.Date && x.DateCreated.Date <= toDate.Date).ToListAsync();

                // This unfiltered query always runs first; for Pendiente, Procesando or Activo it
                // is replaced by a second query that also filters on status, and any other status,
                // including 0, keeps the unfiltered result.
                if (request.Status == StatusModel.Pendiente)
                {
                    result = await _db.Complaints.Include(u => u.User).Where(x => x.Status == StatusModel.Pendiente && x.Residence == residence && x.DateCreated.Date >= fromDate.Date && x.DateCreated.Date <= toDate.Date).ToListAsync();
                }
                if (request.Status == StatusModel.Procesando)
                {
                    result = await _db.Complaints.Include(u => u.User).Where(x => x.Status == StatusModel.Procesando && x.Residence == residence && x.DateCreated.Date >= fromDate.Date && x.DateCreated.Date <= toDate.Date).ToListAsync();
                }
                if (request.Status == StatusModel.Activo)
                {
                    result = await _db.Complaints.Include(u => u.User).Where(x => x.Status == StatusModel.Activo && x.Residence == residence && x.DateCreated.Date >= fromDate.Date && x.DateCreated.Date <= toDate.Date).ToListAsync();
                }

                if (result.Count != 0)
                {
                    foreach (var item in result)
                    {
                        ComplaintRequest complaint = new ComplaintRequest
                        {
                            ComplaintId = item.ComplaintId.ToString(),
                            Subject = item.Subject,
                            Message = item.Message,
                            DateCreated = item.DateCreated.ToString(),
                            DateModified = item.DateModified.ToString(),
                            Status = item.Status
                        };
                        if (item.User != null)
                        {
                            complaint.User = new UserRequest
                            {
                                FirstName = item?.User?.FirstName,
                                LastName = item?.User?.LastName,
                                PhoneNumber = item?.User?.PhoneNumber

                            };

                            // Unit lookup and label format are the same as in GetAllComplaints:
                            // the first unit owned by the user, as prefix-floor-number.
                            var unit = await _db.Units.Where(x => x.User == item.User).FirstOrDefaultAsync();

                            complaint.UnitNumber = unit?.UnitPrefix + "-" + unit?.UnitFloorNumber + "-" + unit?.UnitNumber;
                        }
                        // Documents are copied only if the navigation is non-null, since the query
                        // includes User but not ComplaintDocs.
                        if (item.ComplaintDocs != null)
                        {
                            List<ComplaintDocsModel> documents = new List<ComplaintDocsModel>();

                            foreach (var doc in item.ComplaintDocs)
                            {
                                ComplaintDocsModel document = new ComplaintDocsModel
                                {
                                    ComplaintDocId = doc.ComplaintDocId.ToString(),
                                    File = Google.Protobuf.ByteString.CopyFrom(doc?.File),
                                    FileName = doc?.FileName,
                                    FileType = doc?.FileType
                                };

                                documents.Add(document);
                            }

                            complaint.ComplaintDocs.Add(documents);
                        }

                        complaints.Add(complaint);
                    }

                    list.Items.AddRange(complaints);

                    return await Task.FromResult(list);
                }

                // No matching complaints gives the same 204-coded error on an otherwise empty
                // list.
                list.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };

                return await Task.FromResult(list);
            }
            catch (Exception ex)
            {
                list.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(list);
            }

        }

        /// <summary>
        /// Deletes a complaint together with all of its documents; the User role is not permitted
        /// here.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<ComplaintResponse> DeleteComplaint(ComplaintLookupModel request, ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.Complaints.Where(x => x.ComplaintId == Guid.Parse(request.ComplaintId)).FirstOrDefaultAsync();

                // An unknown id returns a 404 response before anything is removed.
                if (ifExists == null) return await Task.FromResult(new ComplaintResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });

                // The documents are found by matching their Complaint reference against the
                // tracked entity just loaded.
                List<SOLRITRA.Utility.Models.ComplaintDocs> complaintDocs = await _db.ComplaintDocs.Where(x => x.Complaint == ifExists).ToListAsync();

                if (complaintDocs.Count != 0)
                {
                    // The documents are removed and saved first, so their rows are already gone
                    // when the complaint row is deleted by the later save.
                    _db.ComplaintDocs.RemoveRange(complaintDocs);

                    await _db.SaveChangesAsync();
                }

                _db.Complaints.Remove(ifExists);

                // This second save is separate from the first: if it throws, the documents stay
                // deleted while the complaint remains, and the caller receives the 500 response.
                await _db.SaveChangesAsync();

                return await Task.FromResult(new ComplaintResponse
                {
                    IsOk = true,
                    Response = "Registro eliminado con éxito."
                });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ComplaintResponse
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
