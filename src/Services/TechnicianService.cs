/*
 * Serves the RpcTechnician gRPC calls that create, change, list and delete technician jobs
 * (Technician rows) and their attached files (TechnicianDocs rows), all through one shared
 * AppDbContext. Nearly every call parses its ids with Guid.Parse inside a try block, so a
 * malformed id comes back as a normal reply with a 500 ErrorModel holding the exception messages,
 * just as a database error does; it does not surface as a gRPC fault. Reads map each job into a
 * TechnicianRequest message, then run one extra query per job to attach its files. Writes call
 * SaveChangesAsync after each step, so a later failure leaves the earlier steps committed. Role
 * checks come from the Authorize attributes, and the per-user lists also call EnsureSelfOrStaff
 * before their try block.
 */
using Grpc.Core;
using Google.Protobuf;
using SOLRITRA.GrpcService;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Extensions;
using Status = SOLRITRA.GrpcService.StatusModel;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;
using System.Net;


namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Defines the <see cref="TechnicianService" />.
    /// </summary>
    public class TechnicianService : RpcTechnician.RpcTechnicianBase
    {
        /// <summary>
        /// Defines the _db.
        /// </summary>
        private readonly AppDbContext _db;

        /// <summary>
        /// Defines the _authConfig.
        /// </summary>
        private readonly AuthConfig _authConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="TechnicianService"/> class.
        /// </summary>
        /// <param name="db">The db<see cref="AppDbContext"/>.</param>
        /// <param name="authConfig">The authConfig<see cref="AuthConfig"/>.</param>
        public TechnicianService(AppDbContext db, AuthConfig authConfig)
        {
            // Every method below reads and writes through this one context, so entities loaded
            // during a call stay tracked until its SaveChangesAsync.
            _db = db;
            _authConfig = authConfig;
        }


        /// <summary>
        /// The StatusUpdateTechnician.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianRequest"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,Technician")]
        public async override Task<TechnicianResponse> StatusUpdateTechnician(TechnicianRequest request, ServerCallContext context)
        {
            // Applies a partial status change to one job. A Status of 0, an empty Remark or an
            // empty Proof keeps the stored value, and DateModified is always reset. An empty or
            // malformed TechnicianId throws in Guid.Parse and ends in the 500 reply from the
            // catch.
            try
            {
                // FirstOrDefaultAsync yields null when no job has this id, which leads to the 404
                // reply at the end of the method.
                var technician = await _db.Technicians.Where(i => i.TechnicianId == Guid.Parse(request.TechnicianId)).FirstOrDefaultAsync();

                if (technician != null)
                {
                    // Starts as a blank User so the success message can be built even when no user
                    // id is sent. TechnicianUserId is only used for that message and never changes
                    // which user the job belongs to.
                    var technicianUser = new User();
                    if (!string.IsNullOrEmpty(request.TechnicianUserId))
                    {
                        // If no user matches, this becomes null, and the null-conditional reads in
                        // the message then produce empty name parts.
                        technicianUser = await _db.Users.Where(x => x.UserId == Guid.Parse(request.TechnicianUserId)).FirstOrDefaultAsync();
                    }

                    // A Status of 0 counts as not supplied, so the stored status stays; any other
                    // value overwrites it.
                    if (request.Status != 0)
                    {
                        technician.Status = request.Status;
                    }
                    else
                    {
                        technician.Status = technician.Status;
                    }

                    // Remark follows the same rule: null or empty keeps the stored text, so a
                    // remark cannot be cleared through this call.
                    if (!string.IsNullOrEmpty(request.Remark)) technician.Remark = request.Remark; else technician.Remark = technician.Remark;
                    // DateTime.Now is local server time, not UTC. GetCompleteTechnicianById later
                    // formats this value as day/month/year.
                    technician.DateModified = DateTime.Now;

                    // Proof arrives as a protobuf ByteString. An empty one means no new image, so
                    // the previous Proof bytes stay in place.
                    if (!request.Proof.IsEmpty)
                    {
                        technician.Proof = request.Proof.ToByteArray();
                    }

                    // Update marks the whole entity as modified, so every column is written, not
                    // only the ones changed above.
                    _db.Technicians.Update(technician);
                    await _db.SaveChangesAsync();
                    // The name in the message is FirstName and LastName joined with no space
                    // between them.
                    return await Task.FromResult(new TechnicianResponse { IsOk = true, Response = "Trabajo del técnico " + technicianUser?.FirstName + technicianUser?.LastName + " actualizado con éxito." });
                }

                // Reached only when no job matched TechnicianId. The reply carries code 404 and no
                // Response text.
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = "Error actualizando .", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                // Every exception, including a FormatException from Guid.Parse and database
                // errors, becomes a reply with code 500. Its message joins the outer exception
                // message with the inner one when an inner exception exists.
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// The DeleteTechnician.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<TechnicianResponse> DeleteTechnician(TechnicianLookupModel request, ServerCallContext context)
        {
            // Deletes a job together with its attached files in two separate saves: first the
            // files, then the job row itself.
            try
            {
                //verificacion de documentación del trabajo del técnico

                var ifExistsDoc = await _db.TechnicianDocs
                                        .Where(x => x.Technician.TechnicianId == Guid.Parse(request.TechnicianId))
                                        .ToListAsync();

                // ToListAsync returns a list, which is empty when the job has no files.
                // RemoveRange on an empty list removes nothing, so that save then writes no
                // changes.
                if (ifExistsDoc != null)
                {
                    // Files are removed and saved before the job row, so when the job row is
                    // deleted no TechnicianDocs row still refers to it through Technician.
                    _db.TechnicianDocs.RemoveRange(ifExistsDoc);
                    await _db.SaveChangesAsync();
                }
                //ELIMINACIÓN DEL TRABAJO DEL TÉCNICO
                var ifExists = await _db.Technicians
                                        .Where(x => x.TechnicianId == Guid.Parse(request.TechnicianId))
                                        .FirstOrDefaultAsync();

                // If the id names no job, the reply is 404. The file step used the same id, so in
                // that case it found nothing to delete.
                if (ifExists == null)
                    return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

                // This is the second save. If it fails, the files deleted by the first save stay
                // deleted while the job row remains.
                _db.Technicians.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new TechnicianResponse { IsOk = true, Response = "Registro eliminado con éxito." });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// The DeleteTechnicianDocument.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<TechnicianResponse> DeleteTechnicianDocument(TechnicianLookupModel request, ServerCallContext context)
        {
            // Deletes a single attached file. The request field named TechnicianId carries the
            // file's TechnicianDocId here, not a job id.
            try
            {
                var ifExists = await _db.TechnicianDocs
                                        .Where(x => x.TechnicianDocId == Guid.Parse(request.TechnicianId))
                                        .FirstOrDefaultAsync();

                // If no file has that id, the reply is 404 and nothing is removed.
                if (ifExists == null)
                    return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

                // Only the TechnicianDocs row goes. The owning Technician row and its Proof bytes
                // are left as they are.
                _db.TechnicianDocs.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new TechnicianResponse { IsOk = true, Response = "Respaldo eliminado con éxito." });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// The GetPendingTechnicianById.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechniciansList}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,Technician")]
        public override async Task<TechniciansList> GetPendingTechnicianById(TechnicianLookupModel request, ServerCallContext context)
        {
            // Runs outside the try block, so anything EnsureSelfOrStaff throws goes straight to
            // the gRPC pipeline instead of being turned into an ErrorModel.
            context.EnsureSelfOrStaff(request.TechnicianId);
            // Collects the mapped jobs. They are copied into response.Items only after every job
            // and its files are mapped, so a failure part way through leaves Items empty.
            var orders = new List<TechnicianRequest>();

            TechniciansList response = new TechniciansList();
            try
            {
                // Here the request's TechnicianId is compared with TechnicianUser.UserId. It
                // therefore selects the jobs assigned to one user, keeping only those whose Status
                // equals Status.Pending.
                var technicians = await _db.Technicians
                    .Where(i => i.TechnicianUser.UserId == Guid.Parse(request.TechnicianId) && i.Status == Status.Pending)
                    .ToListAsync();

                // If no jobs match, the reply has code 204 in Error and an empty Items list.
                if (technicians.Count != 0)
                {
                    foreach (var technician in technicians)
                    {

                        // TechnicianRequest also serves as the output shape. ManagementId is
                        // filled with the management's Name, and TechnicianName puts one space
                        // between the first and last names. DateCreated is turned into text,
                        // parsed back, and formatted as two-digit day, two-digit month and
                        // four-digit year separated by slashes.
                        TechnicianRequest order = new TechnicianRequest
                        {
                            TechnicianId = technician.TechnicianId.ToString(),
                            TechnicianUserId = technician.TechnicianUser?.UserId.ToString(),
                            TechnicianName = technician.TechnicianUser?.FirstName + " " + technician.TechnicianUser?.LastName,
                            ManagementId = technician.Management?.Name ?? "",
                            JobTitle = technician.JobTitle,
                            Description = technician.Description,
                            Priorities = technician.Priorities,
                            Status = technician.Status,
                            DateCreated = DateTime.Parse(technician.DateCreated.ToString()).ToString("dd/MM/yyyy")
                        };
                        orders.Add(order);
                        // Runs one query per job to fetch its files, so a user with N pending jobs
                        // costs N extra round trips.
                        var technicianDocs = await _db.TechnicianDocs.Where(i => i.Technician == technician).ToListAsync();

                        // ToListAsync never hands back null, so this block always runs; when the
                        // job has no files it adds nothing.
                        if (technicianDocs != null)
                        {
                            var technicianDocsMap = new List<TechnicianDocsModel>();

                            foreach (var technicianDoc in technicianDocs)
                            {
                                // Each file's bytes are copied into a ByteString, so the full
                                // content of every attached file goes into the reply.
                                var technicianDocModel = new TechnicianDocsModel
                                {
                                    TechnicianDocId = technicianDoc.TechnicianDocId.ToString(),
                                    FileName = technicianDoc.FileName,
                                    File = ByteString.CopyFrom(technicianDoc?.File),
                                    FileType = technicianDoc.FileType,
                                };
                                technicianDocsMap.Add(technicianDocModel);
                            }
                            // Adding files to order after it was put into orders still reaches the
                            // reply, because both refer to the same message object.
                            order.TechnicianDocs.AddRange(technicianDocsMap);
                        }
                    }

                    // Items is the repeated field of TechniciansList. Error stays unset on
                    // success.
                    response.Items.AddRange(orders);
                    return await Task.FromResult(response);
                }
                else
                {
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }

        /// <summary>
        /// The GetActiveTechnicianById.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechniciansList}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,Technician")]
        public override async Task<TechniciansList> GetActiveTechnicianById(TechnicianLookupModel request, ServerCallContext context)
        {
            // Follows the same flow as GetPendingTechnicianById but keeps jobs whose Status equals
            // Status.Active. The permission check again runs before the try block.
            context.EnsureSelfOrStaff(request.TechnicianId);
            var orders = new List<TechnicianRequest>();

            TechniciansList response = new TechniciansList();
            try
            {
                var technicians = await _db.Technicians
                    .Where(i => i.TechnicianUser.UserId == Guid.Parse(request.TechnicianId) && i.Status == Status.Active)
                    .ToListAsync();

                if (technicians.Count != 0)
                {
                    foreach (var technician in technicians)
                    {

                        // Unlike the pending list, TechnicianName here joins FirstName and
                        // LastName with no space. ManagementId again holds the management's Name
                        // rather than its id.
                        TechnicianRequest order = new TechnicianRequest
                        {
                            TechnicianId = technician.TechnicianId.ToString(),
                            TechnicianUserId = technician.TechnicianUser?.UserId.ToString(),
                            TechnicianName = technician.TechnicianUser?.FirstName + technician.TechnicianUser?.LastName,
                            ManagementId = technician.Management?.Name ?? "",
                            JobTitle = technician.JobTitle,
                            Description = technician.Description,
                            Priorities = technician.Priorities,
                            Status = technician.Status,
                            DateCreated = DateTime.Parse(technician.DateCreated.ToString()).ToString("dd/MM/yyyy")
                        };
                        orders.Add(order);
                        // Files are loaded one job at a time, as in the pending list.
                        var technicianDocs = await _db.TechnicianDocs.Where(i => i.Technician == technician).ToListAsync();

                        if (technicianDocs != null)
                        {
                            var technicianDocsMap = new List<TechnicianDocsModel>();

                            foreach (var technicianDoc in technicianDocs)
                            {
                                var technicianDocModel = new TechnicianDocsModel
                                {
                                    TechnicianDocId = technicianDoc.TechnicianDocId.ToString(),
                                    FileName = technicianDoc.FileName,
                                    File = ByteString.CopyFrom(technicianDoc?.File),
                                    FileType = technicianDoc.FileType,
                                };
                                technicianDocsMap.Add(technicianDocModel);
                            }
                            order.TechnicianDocs.AddRange(technicianDocsMap);
                        }
                    }
                    // Jobs reach Items only after all of them, with their files, are mapped.
                    response.Items.AddRange(orders);
                    return await Task.FromResult(response);
                }
                else
                {
                    // If the user has no active jobs, the reply has code 204 in Error and no
                    // items.
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }

        /// <summary>
        /// The GetCompleteTechnicianById.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechniciansList}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,Technician")]
        public override async Task<TechniciansList> GetCompleteTechnicianById(TechnicianLookupModel request, ServerCallContext context)
        {
            // Uses the same permission check and user-id lookup as the other two status lists,
            // filtered on Status.Complete.
            context.EnsureSelfOrStaff(request.TechnicianId);
            var orders = new List<TechnicianRequest>();

            TechniciansList response = new TechniciansList();
            try
            {
                var technicians = await _db.Technicians
                    .Where(i => i.TechnicianUser.UserId == Guid.Parse(request.TechnicianId) && i.Status == Status.Complete)
                    .ToListAsync();

                if (technicians.Count != 0)
                {
                    foreach (var technician in technicians)
                    {
                        // Completed jobs also carry Remark, with null turned into an empty string,
                        // and DateModified formatted the same way as DateCreated. Their files are
                        // not loaded, so TechnicianDocs stays empty in this reply.
                        TechnicianRequest order = new TechnicianRequest
                        {
                            TechnicianId = technician.TechnicianId.ToString(),
                            TechnicianUserId = technician.TechnicianUser?.UserId.ToString(),
                            TechnicianName = technician.TechnicianUser?.FirstName + technician.TechnicianUser?.LastName,
                            ManagementId = technician.Management?.Name ?? "",
                            JobTitle = technician.JobTitle,
                            Description = technician.Description,
                            Remark = technician.Remark ?? "",
                            Priorities = technician.Priorities,
                            Status = technician.Status,
                            DateCreated = DateTime.Parse(technician.DateCreated.ToString()).ToString("dd/MM/yyyy"),
                            DateModified = DateTime.Parse(technician.DateModified.ToString()).ToString("dd/MM/yyyy")
                        };
                        orders.Add(order);
                    }
                    response.Items.AddRange(orders);
                    return await Task.FromResult(response);
                }
                else
                {
                    // If the user has no completed jobs, the reply has code 204.
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }
        //Trabajos de los técnicos
        //Insertar trabajo para un técnico
        /// <summary>
        /// The InsertTechnician.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianRequest"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<TechnicianResponse> InsertTechnician(TechnicianRequest request, ServerCallContext context)
        {
            // Creates a job for a user and stores any attached files, then sends that user a push
            // notification and a WhatsApp message. Each database step commits on its own.
            try
            {
                // Starts as a blank User. The database lookup below replaces it and yields null
                // when the id matches no user.
                var technicianUser = new User();
                Management assignedManagement = null;
                SendNotification sendNotification = new SendNotification();

                // Unset protobuf string fields read as empty, not null, so this branch always runs
                // and TechnicianUserId must hold a valid Guid. An empty value throws in
                // Guid.Parse, and the call ends in the 500 reply before anything is saved.
                if (request.TechnicianUserId != null)
                {
                    technicianUser = await _db.Users.Where(x => x.UserId == Guid.Parse(request.TechnicianUserId)).FirstOrDefaultAsync();
                }

                // ManagementId only switches this lookup on; its value is not used. The management
                // is instead taken from the technician user's Residence: the user is reloaded with
                // Residence included, and the first Management row with the same Residence is
                // assigned.
                if (request.ManagementId != null)
                {
                    var user = await _db.Users.Where(x => x.UserId == Guid.Parse(request.TechnicianUserId))
                                              .Include(r => r.Residence)
                                              .FirstOrDefaultAsync();

                    if (user != null)
                    {
                        // There is no ordering, so if several Management rows share the residence,
                        // which one is picked is not fixed. If none matches, Management stays null
                        // on the new job.
                        var management = await _db.Managements.Where(x => x.Residence == user.Residence).FirstOrDefaultAsync();
                        if (management != null)
                        {
                            assignedManagement = management;
                        }
                    }
                }
                // The id is generated here with Guid.NewGuid. Remark, DateModified and Proof are
                // left unset, and DateCreated uses local server time.
                var technician = new Technician { TechnicianId = Guid.NewGuid(), TechnicianUser = technicianUser, Management = assignedManagement, JobTitle = request.JobTitle, Description = request.Description, Status = request.Status, Priorities = request.Priorities, DateCreated = DateTime.Now };
                _db.Technicians.Add(technician);
                // The job is committed first. If adding a file afterwards fails, the job stays
                // saved and the reply reports the error.
                await _db.SaveChangesAsync();


                if (request.TechnicianDocs.Count != 0)
                {
                    foreach (var item in request.TechnicianDocs)
                    {
                        // Each attachment gets its own Guid and its own SaveChangesAsync. With
                        // three files, a failure on the third leaves the job and the first two
                        // files stored.
                        var technicianDocs = new TechnicianDocs { TechnicianDocId = Guid.NewGuid(), File = item.File.ToArray(), FileName = item.FileName, FileType = item.FileType, Technician = technician };
                        _db.TechnicianDocs.Add(technicianDocs);
                        await _db.SaveChangesAsync();
                    }
                }

                // Notifications go out only after all saves, using the user's DeviceToken and
                // PhoneNumber with the job title and the Priorities value as text. If
                // technicianUser is null here, or a sender throws, the catch returns a 500 reply
                // even though the job and its files are already stored.
                sendNotification.HitNotification(technicianUser.DeviceToken, request.JobTitle, request.Priorities.ToString());
                WhatsAppSender.WhatsAppService.WhatsAppNotificaciones(technicianUser.PhoneNumber, request.JobTitle, request.Priorities.ToString());


                // The success text joins the user's first and last names with no space.
                return await Task.FromResult(new TechnicianResponse { IsOk = true, Response = "Trabajo creado para el técnico " + technicianUser?.FirstName + technicianUser?.LastName + " con éxito." });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        //Actualizar trabajos del técnico
        /// <summary>
        /// The UpdateTechnician.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianRequest"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<TechnicianResponse> UpdateTechnician(TechnicianRequest request, ServerCallContext context)
        {
            // Overwrites only the job fields the request supplies, appends any new attached files
            // and stamps DateModified. Existing files are never removed by this call.
            try
            {
                var technician = await _db.Technicians.Where(x => x.TechnicianId == Guid.Parse(request.TechnicianId)).FirstOrDefaultAsync();
                if (technician != null)
                {
                    var technicianUser = new User();
                    Management assignedManagement = null;
                    // As in StatusUpdateTechnician, a missing user id keeps a blank User. A lookup
                    // that matches nobody yields null, and that null is then assigned to the job
                    // further down.
                    if (!string.IsNullOrEmpty(request.TechnicianUserId))
                    {
                        technicianUser = await _db.Users.Where(x => x.UserId == Guid.Parse(request.TechnicianUserId)).FirstOrDefaultAsync();
                    }

                    // Management is resolved in two steps. First FindAsync looks it up by primary
                    // key using ManagementId. Then, if a User has that same id, it is replaced by
                    // the first Management sharing that user's Residence. If both steps find
                    // nothing, the job's Management becomes null.
                    if (!string.IsNullOrEmpty(request.ManagementId))
                    {
                        assignedManagement = await _db.Managements.FindAsync(Guid.Parse(request.ManagementId));
                        var user = await _db.Users.Where(x => x.UserId == Guid.Parse(request.ManagementId))
                                                  .Include(r => r.Residence)
                                                  .FirstOrDefaultAsync();

                        if (user != null)
                        {
                            // There is no OrderBy, so which of several managements with the same
                            // residence is chosen is not fixed.
                            var management = await _db.Managements.Where(x => x.Residence == user.Residence).FirstOrDefaultAsync();
                            if (management != null)
                            {
                                assignedManagement = management;
                            }
                        }
                    }

                    // Each of these lines keeps the stored value when its field is not sent. For
                    // user, management and job title that means an empty string; for Description,
                    // null; for Status and Priorities, 0; for Remark, exactly the empty string.
                    if (!string.IsNullOrEmpty(request.TechnicianUserId)) technician.TechnicianUser = technicianUser; else technician.TechnicianUser = technician.TechnicianUser;
                    if (!string.IsNullOrEmpty(request.ManagementId)) technician.Management = assignedManagement; else technician.Management = technician.Management;
                    if (!string.IsNullOrEmpty(request.JobTitle)) technician.JobTitle = request.JobTitle; else technician.JobTitle = technician.JobTitle;
                    // Description is tested against null rather than empty, so an empty string
                    // from the request replaces the stored text.
                    if (request.Description != null) technician.Description = request.Description; else technician.Description = technician.Description;
                    if (request.Status != 0) technician.Status = request.Status; else technician.Status = technician.Status;
                    if (request.Priorities != 0) technician.Priorities = request.Priorities; else technician.Priorities = technician.Priorities;
                    if (request.Remark != "") technician.Remark = request.Remark; else technician.Remark = technician.Remark;
                    // DateModified is stamped on every update of an existing job, even when the
                    // request changes nothing else.
                    technician.DateModified = DateTime.Now;

                    // Update marks all columns as modified, so the row is written in full.
                    _db.Technicians.Update(technician);
                    await _db.SaveChangesAsync();

                    // New files are appended after the job save, each with its own id and its own
                    // save. A failure on a later file leaves the earlier ones stored.
                    if (request.TechnicianDocs.Count != 0)
                    {
                        foreach (var item in request.TechnicianDocs)
                        {
                            var technicianDocs = new TechnicianDocs { TechnicianDocId = Guid.NewGuid(), File = item.File.ToArray(), FileName = item.FileName, FileType = item.FileType, Technician = technician };
                            _db.TechnicianDocs.Add(technicianDocs);
                            await _db.SaveChangesAsync();
                        }
                    }
                    // The name comes from the user looked up above. When the request has no user
                    // id, it is empty.
                    return await Task.FromResult(new TechnicianResponse { IsOk = true, Response = "Trabajo del técnico " + technicianUser?.FirstName + technicianUser?.LastName + " actualizado con éxito." });
                }

                // Reached only when no job matched TechnicianId; the reply carries code 404.
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = "Error actualizando trabajo.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new TechnicianResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        //Vista selectiva del trabajo de un técnico

        /// <summary>
        /// The ViewTechnicianById.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianDocsModel}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<TechnicianDocsModel> ViewTechnicianById(TechnicianLookupModel request, ServerCallContext context)
        {
            // Returns one attached file by its TechnicianDocId, which the request carries in its
            // TechnicianId field.
            try
            {
                var technicianDoc = new TechnicianDocsModel();
                var ifExists = await _db.TechnicianDocs.Where(i => i.TechnicianDocId == Guid.Parse(request.TechnicianId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    technicianDoc.TechnicianDocId = ifExists.TechnicianDocId.ToString();
                    technicianDoc.FileType = ifExists.FileType;
                    technicianDoc.FileName = ifExists.FileName;
                    // The stored bytes are copied in full into the reply.
                    technicianDoc.File = ByteString.CopyFrom(ifExists.File);

                    return await Task.FromResult(technicianDoc);
                }
                else
                {
                    // A missing file gives a TechnicianDocsModel whose only set field is the 404
                    // Error.
                    technicianDoc.Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                    return await Task.FromResult(technicianDoc);
                }
            }
            catch (Exception ex)
            {
                // The error reply is a new model with only Error set.
                var model = new TechnicianDocsModel { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } };
                return await Task.FromResult(model);
            }
        }

        /// <summary>
        /// The GetTechnicianById.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianLookupModel"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianRequest}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<TechnicianRequest> GetTechnicianById(TechnicianLookupModel request, ServerCallContext context)
        {
            // Loads one job by TechnicianId and returns it with its Proof and every attached file.
            // Unlike the per-user lists, ManagementId here holds the management's id, not its
            // name.
            try
            {
                var response = new TechnicianRequest();
                var ifExists = await _db.Technicians
                    .Where(i => i.TechnicianId == Guid.Parse(request.TechnicianId))
                    .FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    response.TechnicianId = ifExists.TechnicianId.ToString();
                    response.TechnicianUserId = ifExists.TechnicianUser?.UserId.ToString();
                    response.TechnicianName = ifExists.TechnicianUser?.FirstName + ifExists.TechnicianUser?.LastName;
                    response.ManagementId = ifExists.Management?.ManagementId.ToString() ?? "";
                    response.JobTitle = ifExists.JobTitle;
                    response.Description = ifExists.Description;

                    // Proof is copied only when present, so for a job without one the reply's
                    // Proof stays an empty ByteString.
                    if (ifExists.Proof != null)
                    {
                        response.Proof = ByteString.CopyFrom(ifExists.Proof);
                    }
                    // Remark and the dates are not copied into this reply.
                    response.Status = ifExists.Status;
                    response.Priorities = ifExists.Priorities;

                    // Files are read in a second query that matches on the loaded job entity
                    // itself.
                    var technicianDocs = await _db.TechnicianDocs
                    .Where(i => i.Technician == ifExists)
                    .ToListAsync();

                    if (technicianDocs != null)
                    {
                        var technicianDocsMap = new List<TechnicianDocsModel>();

                        foreach (var technicianDoc in technicianDocs)
                        {
                            var technicianDocModel = new TechnicianDocsModel
                            {
                                TechnicianDocId = technicianDoc.TechnicianDocId.ToString(),
                                FileName = technicianDoc.FileName,
                                File = ByteString.CopyFrom(technicianDoc?.File),
                                FileType = technicianDoc.FileType,
                            };
                            technicianDocsMap.Add(technicianDocModel);
                        }
                        response.TechnicianDocs.AddRange(technicianDocsMap);
                    }
                    return await Task.FromResult(response);
                }
                else
                {

                    // If no job has that id, the reply is an otherwise empty TechnicianRequest
                    // with a 404 Error.
                    response.Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                var model = new TechnicianRequest { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } };
                return await Task.FromResult(model);
            }
        }
        //Get all de los trabajos de  los técnicos
        /// <summary>
        /// The GetAllTechnicians.
        /// </summary>
        /// <param name="request">The request<see cref="Empty"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechniciansList}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<TechniciansList> GetAllTechnicians(Empty request, ServerCallContext context)
        {
            // Returns every job in the table, with no filter or paging, each with its Proof and
            // all its files. The reply therefore grows with every stored attachment.
            var orders = new List<TechnicianRequest>();

            TechniciansList response = new TechniciansList();
            try
            {

                // Loads all rows at once. An empty table gives the 204 reply below.
                var technicians = await _db.Technicians.ToListAsync();

                if (technicians.Count != 0)
                {
                    foreach (var technician in technicians)
                    {

                        // Dates here use the default ToString of the stored values, which depends
                        // on the server's current culture, instead of the day/month/year form of
                        // the per-user lists. TechnicianUserId and ManagementId fall back to empty
                        // strings when the navigation is null.
                        TechnicianRequest order = new TechnicianRequest
                        {
                            TechnicianId = technician.TechnicianId.ToString(),
                            TechnicianUserId = technician.TechnicianUser?.UserId.ToString() ?? "",
                            TechnicianName = technician.TechnicianUser?.FirstName + technician.TechnicianUser?.LastName,
                            ManagementId = technician.Management?.ManagementId.ToString() ?? "",
                            JobTitle = technician.JobTitle,
                            Description = technician.Description,
                            Remark = technician.Remark ?? "",
                            DateCreated = technician.DateCreated.ToString(),
                            DateModified = technician.DateModified.ToString(),
                            Status = technician.Status,
                            Priorities = technician.Priorities
                        };
                        // Proof is copied only when one is stored.
                        if (technician.Proof != null)
                        {
                            order.Proof = ByteString.CopyFrom(technician.Proof);
                        }
                        orders.Add(order);

                        // Runs one extra query per job to fetch its files.
                        var technicianDocs = await _db.TechnicianDocs.Where(i => i.Technician == technician).ToListAsync();

                        if (technicianDocs != null)
                        {
                            var technicianDocsMap = new List<TechnicianDocsModel>();

                            foreach (var technicianDoc in technicianDocs)
                            {
                                var technicianDocModel = new TechnicianDocsModel
                                {
                                    TechnicianDocId = technicianDoc.TechnicianDocId.ToString(),
                                    FileName = technicianDoc.FileName,
                                    File = ByteString.CopyFrom(technicianDoc?.File),
                                    FileType = technicianDoc.FileType,
                                };
                                technicianDocsMap.Add(technicianDocModel);
                            }
                            order.TechnicianDocs.AddRange(technicianDocsMap);
                        }
                    }
                    response.Items.AddRange(orders);
                    return await Task.FromResult(response);
                }
                else
                {
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }

        /// <summary>
        /// The GetAllTechniciansFilter.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianRequest"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechniciansList}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<TechniciansList> GetAllTechniciansFilter(TechnicianRequest request, ServerCallContext context)
        {
            // Filters jobs by a creation-date range, then narrows them by user, priority and
            // status. The request's DateCreated and DateModified fields carry the start and end of
            // the range.
            var orders = new List<TechnicianRequest>();

            TechniciansList response = new TechniciansList();
            // Both dates are parsed before the try block, so an empty or unparsable date reaches
            // the gRPC pipeline as an exception rather than as an ErrorModel reply. Both ends are
            // compared by Date, so the range covers whole days at each end.
            var fromDate = DateTime.Parse(request.DateCreated);
            var toDate = DateTime.Parse(request.DateModified);
            // An empty user id is replaced with the text of Guid.Empty, which the checks below
            // treat as "no user filter".
            if (string.IsNullOrEmpty(request.TechnicianUserId)) request.TechnicianUserId = Guid.Empty.ToString();
            try
            {
                // The default result is every job created within the range. Each block below
                // replaces this list with a fresh query when its condition holds, and when several
                // hold, the last one wins.
                var technicians = await _db.Technicians
                                    .Where(i => i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                                    .ToListAsync();

                // When user, priority and status are all given, all three filters apply together
                // with the date range.
                if (request.TechnicianUserId != Guid.Empty.ToString() && request.Priorities != 0 && request.Status != 0)
                {
                    // Primero: Filtrado por TechnicianUser, Prioridad y Estado
                    technicians = await _db.Technicians
                                    .Where(i => i.Priorities == request.Priorities && i.Status == request.Status && i.TechnicianUser.UserId == Guid.Parse(request.TechnicianUserId) && i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                                    .ToListAsync();
                }
                // When priority and status are given without a user, both apply with the date
                // range.
                if (request.Priorities != 0 && request.Status != 0 && request.TechnicianUserId == Guid.Empty.ToString())
                {
                    // Filtrado por Prioridad y Estado
                    technicians = await _db.Technicians
                                    .Where(i => i.Priorities == request.Priorities && i.Status == request.Status && i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                                    .ToListAsync();
                }

                // When a priority is given and status is 0, only priority is filtered here. For
                // example, with a user id, a nonzero Priorities and Status 0, this block runs
                // first, then the user-and-priority block further down replaces its result, so the
                // user filter does apply.
                if (request.Priorities != 0 && request.Status == 0)
                {
                    // Segundo: Filtrado por Prioridad
                    technicians = await _db.Technicians
                        .Where(i => i.Priorities == request.Priorities && i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                        .ToListAsync();
                }

                // When a status is given and priority is 0, only status is filtered. The
                // user-and-status block below replaces this result when a user id was sent.
                if (request.Status != 0 && request.Priorities == 0)
                {
                    // Tercero: Filtrado por Estado
                    technicians = await _db.Technicians
                        .Where(i => i.Status == request.Status && i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                        .ToListAsync();
                }

                // Filters by user and status when priority is 0.
                if (request.TechnicianUserId != Guid.Empty.ToString() && request.Priorities == 0 && request.Status != 0)
                {
                    // Cuarto: Filtrado por TechnicianUser y Estado
                    technicians = await _db.Technicians
                        .Where(i => i.Status == request.Status && i.TechnicianUser.UserId == Guid.Parse(request.TechnicianUserId) && i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                        .ToListAsync();
                }

                // Filters by user and priority when status is 0. When a user id is sent with both
                // Priorities and Status at 0, no block matches and the date-range list stands, so
                // the user id does not narrow the result.
                if (request.TechnicianUserId != Guid.Empty.ToString() && request.Priorities != 0 && request.Status == 0)
                {
                    // Quinto: Filtrado por TechnicianUser y Prioridad
                    technicians = await _db.Technicians
                        .Where(i => i.Priorities == request.Priorities && i.TechnicianUser.UserId == Guid.Parse(request.TechnicianUserId) && i.DateCreated.Date >= fromDate.Date && i.DateCreated.Date <= toDate.Date)
                        .ToListAsync();
                }


                // If the last query that ran returned nothing, the reply has code 204.
                if (technicians.Count != 0)
                {


                    foreach (var technician in technicians)
                    {
                        // Uses the same mapping as GetAllTechnicians: default ToString dates,
                        // Proof only when stored, and all files loaded per job.
                        TechnicianRequest order = new TechnicianRequest
                        {
                            TechnicianId = technician.TechnicianId.ToString(),
                            TechnicianUserId = technician.TechnicianUser?.UserId.ToString() ?? "",
                            TechnicianName = technician.TechnicianUser?.FirstName + technician.TechnicianUser?.LastName,
                            ManagementId = technician.Management?.ManagementId.ToString() ?? "",
                            JobTitle = technician.JobTitle,
                            Remark = technician.Remark != null ? technician.Remark : "",
                            Description = technician.Description,
                            DateCreated = technician.DateCreated.ToString(),
                            DateModified = technician.DateModified.ToString() != null ? technician.DateModified.ToString() : "",
                            Status = technician.Status,
                            Priorities = technician.Priorities
                        };
                        if (technician.Proof != null)
                        {
                            order.Proof = ByteString.CopyFrom(technician.Proof);
                        }
                        orders.Add(order);
                        var technicianDocs = await _db.TechnicianDocs.Where(i => i.Technician == technician).ToListAsync();

                        if (technicianDocs != null)
                        {
                            var technicianDocsMap = new List<TechnicianDocsModel>();

                            foreach (var technicianDoc in technicianDocs)
                            {
                                var technicianDocModel = new TechnicianDocsModel
                                {
                                    TechnicianDocId = technicianDoc.TechnicianDocId.ToString(),
                                    FileName = technicianDoc.FileName,
                                    File = ByteString.CopyFrom(technicianDoc?.File),
                                    FileType = technicianDoc.FileType,
                                };
                                technicianDocsMap.Add(technicianDocModel);
                            }
                            order.TechnicianDocs.AddRange(technicianDocsMap);
                        }
                    }
                    response.Items.AddRange(orders);
                    return await Task.FromResult(response);
                }
                else
                {
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }

        //Get de la imagén del trabajo por AccountId
        /// <summary>
        /// The GetTechnicianImageByAccountId.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianImageRequest"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianImageResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,Technician")]
        public async override Task<TechnicianImageResponse> GetTechnicianImageByAccountId(TechnicianImageRequest request, ServerCallContext context)
        {
            // Looks the job up by the request's TechnicianId and returns its Proof bytes as File.
            try
            {
                var technician = await _db.Technicians
                    .Where(i => i.TechnicianId == Guid.Parse(request.TechnicianId))
                    .FirstOrDefaultAsync();
                // If no job has that id, the reply has IsOk false, a Message for the user and a
                // 404 Error; the ErrorModel's own IsOk is not set here.
                if (technician == null)
                {
                    return new TechnicianImageResponse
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

                // Returns the whole Proof content in one message.
                return new TechnicianImageResponse
                {
                    IsOk = true,
                    Message = "Documentos obtenidos correctamente.",
                    File = ByteString.CopyFrom(technician.Proof)
                };
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this joins the inner message only when an inner
                // exception exists, so no trailing space is added.
                return new TechnicianImageResponse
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

        //Get del documento del trabajo por AccountId
        /// <summary>
        /// The GetTechnicianDocByAccountId.
        /// </summary>
        /// <param name="request">The request<see cref="TechnicianImageRequest"/>.</param>
        /// <param name="context">The context<see cref="ServerCallContext"/>.</param>
        /// <returns>The <see cref="Task{TechnicianImageResponse}"/>.</returns>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,Technician")]
        public async override Task<TechnicianImageResponse> GetTechnicianDocByAccountId(TechnicianImageRequest request, ServerCallContext context)
        {
            // Returns the content of one attached file belonging to the job named by TechnicianId.
            try
            {
                // FirstOrDefaultAsync has no OrderBy, so when a job has several files, which one
                // comes back is not fixed. The others are not returned.
                var techdoc = await _db.TechnicianDocs
                    .Where(i => i.Technician.TechnicianId == Guid.Parse(request.TechnicianId))
                    .FirstOrDefaultAsync();
                // A job with no files and an unknown job id both give this 404 reply.
                if (techdoc == null)
                {
                    return new TechnicianImageResponse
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

                // Only the bytes are returned; the file name and type are not included in the
                // reply.
                return new TechnicianImageResponse
                {
                    IsOk = true,
                    Message = "Documentos obtenidos correctamente.",
                    File = ByteString.CopyFrom(techdoc.File)
                };
            }
            catch (Exception ex)
            {
                // Errors come back with IsOk false and code 500, as in the image call.
                return new TechnicianImageResponse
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
    }
}
