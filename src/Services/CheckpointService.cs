/*
 * Exposes gRPC operations for managing a residence's checkpoints and the visits guards record at
 * them, backed by the Entity Framework context _db. Insert, update and delete change Checkpoint
 * rows; CheckpointVisit adds a GuardCheckpoint row; the Get methods read either table and map the
 * entities into protobuf messages. Apart from the injected context, no state is shared between
 * calls, and each write is committed with SaveChangesAsync before the method returns. Each method
 * body runs inside a try block whose catch returns the exception text in the reply's Error with
 * code 500, so failures travel as ordinary replies rather than as gRPC error statuses.
 */
using Grpc.Core;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Extensions;
using SOLRITRA.Utility.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Google.Protobuf;
using System.Net;

namespace SOLRITRA.GrpcService.Services;

public class CheckpointService : RpcCheckpoint.RpcCheckpointBase
{
    /// <summary>
    /// All methods use this one context. Entities read through it are tracked, which lets
    /// UpdateCheckpoint and DeleteCheckpoint change or remove the instance they just queried and
    /// then call SaveChangesAsync.
    /// </summary>
    private readonly AppDbContext _db;
    private readonly AuthConfig _authConfig;

    public CheckpointService(AppDbContext db, AuthConfig authConfig)
    {
        _db = db;
        _authConfig = authConfig;
    }

    /// <summary>
    /// Guards are in this role list, so they may create checkpoints as well as administrators; the
    /// authorization layer checks the roles before the body runs.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointResponse> InsertCheckpoint(CheckpointRequest request, ServerCallContext context)
    {
        try
        {
            // The duplicate check looks only for a row in the same residence whose title carries
            // the suffix " 1", which is the first title the loop below would generate. For
            // example, Title "Gate" is rejected when "Gate 1" already exists there. The residence
            // id is compared as Guid.ToString() text, so the request string must match that form
            // exactly.
            var ifExists = await _db.Checkpoints
                .FirstOrDefaultAsync(x => x.Title == request.Title + " 1" && x.ResidenceId.ToString() == request.ResidenceId);
            if (ifExists == null)
            {
                // CheckpointCont is the number of checkpoints to create, and "0" gets a Conflict
                // reply. The loop condition parses the text with int.Parse, so a non-numeric value
                // throws FormatException and ends in the catch block with code 500.
                if (request.CheckpointCont != "0")
                {
                    // Creates one checkpoint for each number from 1 up to the count and puts that
                    // number in its title. Title "Gate" with count "3" gives "Gate 1", "Gate 2"
                    // and "Gate 3", and all three share the description, status, file and
                    // residence.
                    for (int i = 1; i <= int.Parse(request.CheckpointCont); i++)
                    {
                        // Replaced by the stored residence when ResidenceId is given. FindAsync
                        // returns null when no row has that key, and new Guid throws
                        // FormatException on malformed text, which the catch block reports.
                        Residence residence = new Residence();
                        if (request.ResidenceId != null)
                        {
                            residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
                        }

                        Checkpoint checkpoint = new Checkpoint()
                        {
                            CheckpointId = Guid.NewGuid(),
                            Title = request.Title + " " + i.ToString(),
                            Description = request.Description,
                            Status = request.Status,
                            File = request.File.ToByteArray(),
                            Residence = residence,
                            DateCreated = DateTime.Now
                        };
                        // Each checkpoint is saved in its own SaveChangesAsync call. If a later
                        // iteration throws, the earlier checkpoints stay committed while the reply
                        // reports an error.
                        _db.Checkpoints.Add(checkpoint);
                        await _db.SaveChangesAsync();
                    }

                    return await Task.FromResult(new CheckpointResponse() { IsOk = true, Response = "Tu Punto de Control se agregó con éxito." });
                }
                else
                {
                    return await Task.FromResult(new CheckpointResponse() { IsOk = false, Error = new ErrorModel() { Message = "Por favor ingrese número de Punto de Control.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false } });
                }
            }
            else
            {
                return await Task.FromResult(new CheckpointResponse() { IsOk = false, Error = new ErrorModel() { Message = "Título de Punto de Control ya existe.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false } });
            }
        }
        catch (Exception ex)
        {
            // The failure comes back as a normal reply with IsOk false and code 500. Its message
            // is the exception message joined to the inner exception's message, and that second
            // part is empty when there is no inner exception.
            var model = new CheckpointResponse()
            {
                IsOk = false,
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }
    }

    /// <summary>
    /// Guards are not in this role list, so only the administrative roles can edit a checkpoint.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<CheckpointResponse> UpdateCheckpoint(CheckpointRequest request, ServerCallContext context)
    {
        try
        {
            // Guid.Parse runs on the request text, so a malformed id throws and is reported with
            // code 500 rather than the NotFound reply below.
            var ifExists = await _db.Checkpoints
                .FirstOrDefaultAsync(x => x.CheckpointId == Guid.Parse(request.CheckpointId));
            // The tracked entity is patched in place as a partial update. An empty Title, a null
            // Description, a default Status and an empty File each keep the stored value; any
            // other value overwrites it.
            if (ifExists != null)
            {
                // Update the values of property  
                if (!string.IsNullOrEmpty(request.Title))
                    ifExists.Title = request.Title;
                else
                    ifExists.Title = ifExists.Title;

                if (request.Description != null)
                    ifExists.Description = request.Description;
                else
                    ifExists.Description = ifExists.Description;

                // A Status equal to the default value of its type counts as not supplied and keeps
                // the stored status.
                if (request.Status != default)
                    ifExists.Status = request.Status;
                else
                    ifExists.Status = ifExists.Status;

                // An empty byte string counts as no new file; any non-empty File replaces all the
                // stored bytes.
                if (request.File.Count() != 0)
                    ifExists.File = request.File.ToByteArray();
                else
                    ifExists.File = ifExists.File;

                // DateModified is set to local server time on every update that finds the row,
                // even when no field changed.
                ifExists.DateModified = DateTime.Now;

                // Update marks the tracked entity and all of its properties as modified, so
                // SaveChangesAsync writes every column.
                _db.Checkpoints.Update(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new CheckpointResponse() { IsOk = true, Response = "Detalles actualizados con éxito." });
            }
            else
            {
                return await Task.FromResult(new CheckpointResponse() { IsOk = false, Error = new ErrorModel() { Message = "Error al actualizar la información.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
        }
        catch (Exception ex)
        {
            var model = new CheckpointResponse()
            {
                IsOk = false,
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }
    }

    /// <summary>
    /// Guards may record visits. EnsureSelfOrStaff is called before the try block, so anything it
    /// throws is not turned into an Error reply and reaches the gRPC pipeline instead.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointResponse> CheckpointVisit(CheckpointVisitRequest request, ServerCallContext context)
    {
        context.EnsureSelfOrStaff(request.UserId);
        try
        {
            // A visit is only recorded for an existing checkpoint. An unknown id gets a Conflict
            // reply, and a malformed one throws FormatException into the catch block.
            var ifExists = await _db.Checkpoints
                .Where(x => x.CheckpointId == Guid.Parse(request.CheckpointId)).FirstOrDefaultAsync();
            if (ifExists != null)
            {
                // The visit below takes its ResidenceId straight from the request text through
                // Guid.Parse, so that text must parse as a Guid whatever this lookup finds.
                Residence residence = new Residence();
                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
                }

                // CheckDate uses local server time, and Status is always true for a newly recorded
                // visit. Proof is stored even when it is empty, giving a zero-length array, and
                // UserId, CheckpointId and ResidenceId are each parsed with Guid.Parse.
                GuardCheckpoint visit = new GuardCheckpoint()
                {
                    GuardCheckpointId = Guid.NewGuid(),
                    CheckpointId = Guid.Parse(request.CheckpointId),
                    ResidenceId = Guid.Parse(request.ResidenceId),
                    UserId = Guid.Parse(request.UserId),
                    CheckDate = DateTime.Now,
                    Status = true,
                    Proof = request.Proof.ToByteArray(),
                    Location = request.Location
                };
                // The three extra proofs are optional. An empty byte string leaves the column
                // unset instead of storing a zero-length array.
                if (request.Proof2.Count() != 0)
                {
                    visit.Proof2 = request.Proof2.ToByteArray();
                };
                if (request.Proof3.Count() != 0)
                {
                    visit.Proof3 = request.Proof3.ToByteArray();
                };
                if (request.Proof4.Count() != 0)
                {
                    visit.Proof4 = request.Proof4.ToByteArray();
                };
                // A single SaveChangesAsync commits the visit together with all its proofs.
                _db.GuardCheckpoints.Add(visit);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new CheckpointResponse() { IsOk = true, Response = "Su registro del Punto de Control se realizó con éxito." });
            }
            else
            {
                return await Task.FromResult(new CheckpointResponse() { IsOk = false, Error = new ErrorModel() { Message = "Punto de Control Inválido.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false } });
            }
        }
        catch (Exception ex)
        {
            var model = new CheckpointResponse()
            {
                IsOk = false,
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }
    }

    /// <summary>
    /// Here the request's CheckpointId carries the id of a recorded visit (GuardCheckpointId), not
    /// the id of a checkpoint.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointVisitRequest> GetVisiteCheckpointById(CheckpointRequest request, ServerCallContext context)
    {
        try
        {
            // The reply message also carries errors. On failure only its Error is set, and every
            // other field keeps its protobuf default.
            var visit = new CheckpointVisitRequest();

            var ifExists = await _db.GuardCheckpoints
                .Where(i => i.GuardCheckpointId == Guid.Parse(request.CheckpointId)).FirstOrDefaultAsync();
            if (ifExists != null)
            {

                // Only the checkpoint id, the first proof and the check date are returned. The
                // extra proofs, location, user and status stay unset.
                visit.CheckpointId = ifExists.CheckpointId.ToString();
                // A null Proof column becomes an empty ByteString, because CopyFrom needs an
                // actual array.
                visit.Proof = ByteString.CopyFrom(ifExists.Proof ?? Array.Empty<byte>());
                // DateTime.ToString uses the server's current culture, so the text format of
                // CheckDate depends on the host's settings.
                visit.CheckDate = ifExists.CheckDate.ToString();

                return await Task.FromResult(visit);
            }
            else
            {
                visit.Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                return await Task.FromResult(visit);
            }
        }
        catch (Exception ex)
        {
            var model = new CheckpointVisitRequest()
            {
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }
    }

    /// <summary>
    /// Returns the checkpoint's id, title, description, status and a residence summary. The stored
    /// File bytes are not included.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointRequest> GetCheckpointById(CheckpointLookupModel request, ServerCallContext context)
    {
        try
        {
            var checkpoint = new CheckpointRequest();

            // Include loads the Residence navigation in the same query, so it can be mapped below
            // without another round trip.
            var ifExists = await _db.Checkpoints.Include(u => u.Residence)
                .Where(i => i.CheckpointId == Guid.Parse(request.CheckpointId)).FirstOrDefaultAsync();
            if (ifExists != null)
            {
                
                checkpoint.CheckpointId = ifExists.CheckpointId.ToString();
                checkpoint.Title = ifExists.Title;
                checkpoint.Description = ifExists.Description;
                checkpoint.Status = ifExists.Status;
                if (ifExists.Residence != null)
                {
                    // ResidenceName falls back to an empty string because generated protobuf
                    // string setters reject null.
                    var res = new ResidenceRequest
                    {
                        ResidenceId = ifExists.Residence.ResidenceId.ToString(),
                        ResidenceName = ifExists.Residence.ResidenceName ?? ""
                    };

                    checkpoint.Residence = res;
                }
                else
                {
                    // Leaves the message field unset for a checkpoint that has no residence.
                    checkpoint.Residence = null;
                }

                return await Task.FromResult(checkpoint);
            }
            else
            {
                checkpoint.Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                return await Task.FromResult(checkpoint);
            }
        }
        catch (Exception ex)
        {
            var model = new CheckpointRequest()
            {
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }
    }

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<CheckpointsList> GetAllCheckpoints(ResCheckpointLookupModel request, ServerCallContext context)
    {
        CheckpointsList obj = new CheckpointsList();
        try
        {
            var items = new List<CheckpointRequest>();
            Residence residence = new Residence();
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
            }
            // Checkpoints are filtered by comparing the Residence navigation with the looked-up
            // entity, which Entity Framework translates into a comparison of residence keys.
            var checkpoints = await _db.Checkpoints.Include(u => u.Residence)
                .Where(x => x.Residence == residence).ToListAsync();
            // An empty result is reported as an Error with code 204 and IsOk false, next to an
            // empty Items list, instead of as a plain successful empty list.
            if (checkpoints.Count != 0)
            {
                
                foreach (var checkpoint in checkpoints)
                {
                    // Unlike GetCheckpointById, each item here carries the File bytes, and a null
                    // column is sent as an empty ByteString.
                    var item = new CheckpointRequest()
                    {
                        CheckpointId = checkpoint.CheckpointId.ToString(),
                        Title = checkpoint.Title,
                        File = ByteString.CopyFrom(checkpoint.File ?? Array.Empty<byte>()),
                        Description = checkpoint.Description,
                        Status = checkpoint.Status
                    };
                    if (checkpoint.Residence != null)
                    {
                        var res = new ResidenceRequest
                        {
                            ResidenceId = checkpoint.Residence.ResidenceId.ToString(),
                            ResidenceName = checkpoint.Residence.ResidenceName ?? ""
                        };

                        item.Residence = res;
                    }
                    else
                    {
                        item.Residence = null;
                    }

                    items.Add(item);
                }

                // Items is a repeated protobuf field, so the collected messages are appended to it
                // rather than assigned.
                obj.Items.AddRange(items);

                return await Task.FromResult(obj);
            }
            else
            {
                obj.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                return await Task.FromResult(obj);
            }
        }
        catch (Exception ex)
        {
            obj.Error = new ErrorModel()
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };
            return await Task.FromResult(obj);
        }
    }

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<VisiteCheckpointsList> GetAllVisiteFilterCheckpoints(CheckpointVisitRequest request, ServerCallContext context)
    {
        VisiteCheckpointsList obj = new VisiteCheckpointsList();
        try
        {
            var items = new List<CheckpointVisitRequest>();
            // The date range arrives in the request's DateCreated and DateModified fields and is
            // parsed with DateTime.Parse under the current culture. Text that cannot be parsed
            // throws into the catch block.
            DateTime fromDate = DateTime.Parse(request.DateCreated);
            DateTime toDate = DateTime.Parse(request.DateModified);
            Residence residence = new Residence();
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
            }
            // A residence id that matches no row leaves residence null and produces the 204 error
            // reply.
            if (residence != null)
            {
                // The range is inclusive and compares calendar dates only, so any visit on the
                // start or end day qualifies whatever its time. Results are ordered newest first.
                var visits = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= fromDate.Date && x.CheckDate.Date <= toDate.Date).OrderByDescending(i => i.CheckDate).ToListAsync();
                // An id equal to the string form of Guid.Empty switches that filter off. Each
                // active filter reruns the whole query and the later assignment wins: with both
                // ids set, all four queries run, and the last one, which filters on user and
                // checkpoint together, is the result.
                if (request.UserId != Guid.Empty.ToString())
                {
                    visits = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= fromDate.Date && x.CheckDate.Date <= toDate.Date && x.UserId == Guid.Parse(request.UserId)).OrderByDescending(i => i.CheckDate).ToListAsync();
                }
                if (request.CheckpointId != Guid.Empty.ToString())
                {
                    visits = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= fromDate.Date && x.CheckDate.Date <= toDate.Date && x.CheckpointId == Guid.Parse(request.CheckpointId)).OrderByDescending(i => i.CheckDate).ToListAsync();
                }
                if (request.CheckpointId != Guid.Empty.ToString() && request.UserId != Guid.Empty.ToString())
                {
                    visits = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= fromDate.Date && x.CheckDate.Date <= toDate.Date && x.UserId == Guid.Parse(request.UserId) && x.CheckpointId == Guid.Parse(request.CheckpointId)).OrderByDescending(i => i.CheckDate).ToListAsync();
                }

                // Each visit needs up to two more queries, one for its checkpoint and one for its
                // guard. SingleOrDefaultAsync throws if a key matches more than one row, and that
                // exception ends in the catch block.
                foreach (var visit in visits)
                {

                    var checkpoint = await _db.Checkpoints
                    .Where(x => x.CheckpointId == visit.CheckpointId).SingleOrDefaultAsync();

                    // Visits whose checkpoint row no longer exists are left out of the result
                    // without notice.
                    if (checkpoint != null)
                    {
                        var guard = await _db.Users
                            .Where(x => x.UserId == visit.UserId).SingleOrDefaultAsync();

                        // The visit request message is reused for display. CheckpointId holds the
                        // checkpoint's title and UserId the guard's first and last name. When no
                        // user row matches, both name parts are null and the name becomes a single
                        // space.
                        var item = new CheckpointVisitRequest()
                        {
                            CheckpointId = checkpoint.Title,
                            UserId = guard?.FirstName + " " + guard?.LastName,
                            CheckDate = visit.CheckDate.ToString(),
                            Proof = ByteString.CopyFrom(visit.Proof ?? Array.Empty<byte>()),
                            Status = visit.Status,
                            VisiteCheckpointId = visit.GuardCheckpointId.ToString(),
                            Location = visit.Location ?? ""
                        };
                        // Extra proofs are copied only when they are stored, so missing ones stay
                        // as empty protobuf defaults.
                        if (visit.Proof2 != null)
                        {
                            item.Proof2 = ByteString.CopyFrom(visit.Proof2);
                        }
                        if (visit.Proof3 != null)
                        {
                            item.Proof3 = ByteString.CopyFrom(visit.Proof3);
                        }
                        if (visit.Proof4 != null)
                        {
                            item.Proof4 = ByteString.CopyFrom(visit.Proof4);
                        }
                        items.Add(item);
                    }
                }

                // A residence with no matching visits still returns success, with an empty Items
                // list and no Error.
                obj.Items.AddRange(items);

                return await Task.FromResult(obj);
            }
            else
            {
                obj.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                return await Task.FromResult(obj);
            }
        }
        catch (Exception ex)
        {
            obj.Error = new ErrorModel()
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };
            return await Task.FromResult(obj);
        }
    }

    /// <summary>
    /// Lists every visit for the residence, newest first, with no date, user or checkpoint filter.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<VisiteCheckpointsList> GetAllVisiteCheckpoints(ResCheckpointLookupModel request, ServerCallContext context)
    {
        VisiteCheckpointsList obj = new VisiteCheckpointsList();
        try
        {
            var items = new List<CheckpointVisitRequest>();
            Residence residence = new Residence();
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
            }
            // FindAsync returns null for an unknown id, which takes the 204 branch below.
            if (residence != null)
            {
                var visits = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId).OrderByDescending(i => i.CheckDate).ToListAsync();
                foreach (var visit in visits)
                {
                    
                    var checkpoint = await _db.Checkpoints
                    .Where(x => x.CheckpointId == visit.CheckpointId).SingleOrDefaultAsync();

                    if (checkpoint != null)
                    {
                        var guard = await _db.Users
                            .Where(x => x.UserId == visit.UserId).SingleOrDefaultAsync();

                        // Uses the same mapping as the filtered list, but Location and the extra
                        // proofs are not copied, so they arrive as empty defaults.
                        var item = new CheckpointVisitRequest()
                        {
                            CheckpointId = checkpoint.Title,
                            UserId = guard?.FirstName + " " + guard?.LastName,
                            CheckDate = visit.CheckDate.ToString(),
                            Proof = ByteString.CopyFrom(visit.Proof ?? Array.Empty<byte>()),
                            Status = visit.Status,
                            VisiteCheckpointId = visit.GuardCheckpointId.ToString()
                        };
                        items.Add(item);
                    }
                }

                obj.Items.AddRange(items);

                return await Task.FromResult(obj);
            }
            else
            {
                obj.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                return await Task.FromResult(obj);
            }
        }
        catch (Exception ex)
        {
            obj.Error = new ErrorModel()
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };
            return await Task.FromResult(obj);
        }
    }

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<CheckpointResponse> DeleteCheckpoint(CheckpointLookupModel request, ServerCallContext context)
    {
        try
        {
            // A malformed id throws into the catch block, while a well-formed but unknown id gets
            // the NotFound reply.
            var ifExists = await _db.Checkpoints
                .FirstOrDefaultAsync(x => x.CheckpointId == Guid.Parse(request.CheckpointId));
            if (ifExists != null)
            {
                // Remove only marks the tracked entity as deleted. The row is gone once
                // SaveChangesAsync succeeds, and a database error at that point is reported with
                // code 500.
                _db.Checkpoints.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new CheckpointResponse() { IsOk = true, Response = "Punto de Control eliminado con éxito." });
            }
            else
            {
                return await Task.FromResult(new CheckpointResponse() { IsOk = false, Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
        }
        catch (Exception ex)
        {
            var model = new CheckpointResponse()
            {
                IsOk = false,
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }
    }
}
