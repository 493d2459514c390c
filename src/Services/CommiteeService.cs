/*
 * Exposes gRPC operations that create, update, read, list and delete committee records through the
 * Entity Framework context, each limited to the roles named in its Authorize attribute. Every
 * method turns the request's string ids into Guids, then queries or changes the Commitees set and
 * saves. Failures never reach the caller as gRPC errors: each method catches any exception and
 * returns a normal reply whose ErrorModel holds the exception text and a 500 code. Missing records
 * are reported the same way, with a 404 or 204 code. The CommiteeRequest message is the input for
 * writes and also the output for reads.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility.Models.Commitee;
using System.Net;

namespace SOLRITRA.GrpcService.Services
{


    /// <summary>
    /// Each RPC override is self-contained and shares no state with the others except the injected
    /// database context.
    /// </summary>
    public class CommiteeService : RpcCommitee.RpcCommiteeBase
    {
        /// <summary>
        /// Injected context that every method queries and saves through; changes are written only
        /// when SaveChangesAsync runs.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public CommiteeService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Inserta un comité
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<CommiteeResponse> InsertCommitee(CommiteeRequest request, ServerCallContext context)
        {
            try
            {
                // A new Guid is always generated, so any CommiteeId in the request is ignored.
                // Guid.Parse throws a FormatException for a malformed ResidenceId, which lands in
                // the catch and comes back as a 500 reply. DateCreated uses the server's local
                // time.
                Commitee commitee = new()
                {
                    CommiteeId = System.Guid.NewGuid(),
                    ResidenceId = System.Guid.Parse(request.ResidenceId),
                    Name = request.Name,
                    Unit = request.Unit,
                    Position = request.Position,
                    ContactNumber = request.ContactNumber,
                    DateCreated = DateTime.Now
                };

                _db.Commitees.Add(commitee);
                // Nothing is stored until this call, and a database failure here is also turned
                // into a 500 reply by the catch.
                await _db.SaveChangesAsync();

                return await Task.FromResult(new CommiteeResponse
                {
                    IsOk = true,
                    Response = "Hola, tu comité se creó con éxito."
                });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new CommiteeResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }


        }


        /// <summary>
        /// Actualiza los datos del comité
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<CommiteeResponse> UpdateCommitee(CommiteeRequest request, ServerCallContext context)
        {
            try
            {
                // A CommiteeId that Guid.Parse cannot read throws and is answered as a 500 error
                // from the catch, not as the 404 below.
                Commitee? ifExists = await _db.Commitees.Where(x => x.CommiteeId == Guid.Parse(request.CommiteeId)).FirstOrDefaultAsync();

                if (ifExists is not null)
                {
                    // A null or empty request field keeps the stored value, so a partial request
                    // changes only the fields it sends, and none of these fields can be cleared to
                    // an empty string. For example, a request with only Unit set changes Unit and
                    // DateModified. ResidenceId and DateCreated are never changed here.
                    ifExists.Name = !string.IsNullOrEmpty(request.Name) ? request.Name : ifExists.Name;
                    ifExists.Unit = !string.IsNullOrEmpty(request.Unit) ? request.Unit : ifExists.Unit;
                    ifExists.Position = !string.IsNullOrEmpty(request.Position) ? request.Position : ifExists.Position;
                    ifExists.ContactNumber = !string.IsNullOrEmpty(request.ContactNumber) ? request.ContactNumber : ifExists.ContactNumber;
                    ifExists.DateModified = DateTime.Now;

                    // The entity is already tracked from the query above, and Update marks it as
                    // modified before the save.
                    _db.Commitees.Update(ifExists);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new CommiteeResponse
                    {
                        IsOk = true,
                        Response = "Estado del Comité actualizado con éxito."
                    });
                }

                // Reached only when no committee has the given id, and reported with a 404 code.
                return await Task.FromResult(new CommiteeResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = $"Error actualizando perfil del Comité.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new CommiteeResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }



        }


        /// <summary>
        /// Obtiene los datos de un Comité según su ID de Comité
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<CommiteeRequest> GetCommiteeById(CommiteeLookupModel request, ServerCallContext context)
        {

            try
            {
                // Created before the lookup so the not-found path can return the same object with
                // only Error filled in.
                CommiteeRequest commiteeRequest = new();

                Commitee? ifExists = await _db.Commitees.Where(i => i.CommiteeId == Guid.Parse(request.CommiteeId)).FirstOrDefaultAsync();

                if (ifExists is not null)
                {
                    // ResidenceId and the dates are not copied, so the reply carries only the id,
                    // name, unit, position and contact number.
                    commiteeRequest.CommiteeId = ifExists.CommiteeId.ToString();
                    commiteeRequest.Name = ifExists.Name;
                    commiteeRequest.Unit = ifExists.Unit;
                    commiteeRequest.Position = ifExists.Position;
                    commiteeRequest.ContactNumber = ifExists.ContactNumber;

                    return await Task.FromResult(commiteeRequest);
                }

                // On not-found, the data fields stay at their defaults and only Error carries the
                // 404 code.
                commiteeRequest.Error = new ErrorModel
                {
                    Message = "Registro no encontrado. Id de solicitud inválido.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false
                };

                return await Task.FromResult(commiteeRequest);
            }
            catch (Exception ex)
            {

                CommiteeRequest model = new()
                {
                    Error = new ErrorModel
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };

                return await Task.FromResult(model);
            }


        }


        /// <summary>
        /// Obtiene todos los Comités
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<CommiteesList> GetAllCommitees(ResCommiteeLookupModel request, ServerCallContext context)
        {

            // Declared outside the try so that the catch can attach its error to the same reply
            // object.
            CommiteesList obj = new();

            try
            {
                List<CommiteeRequest> commiteeRequests = new();

                // If request.ResidenceId is null, this placeholder stays in place and the filter
                // below compares against the ResidenceId of a freshly constructed Residence.
                Residence residence = new();

                
                if (request.ResidenceId is not null)
                {
                    // If no residence has this id, FindAsync yields null and reading its
                    // ResidenceId below throws. The catch returns that as a 500 reply.
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }


                // Only committees of the chosen residence are loaded. The whole set is read into
                // memory before it is mapped.
                List<Commitee>? commitees = await _db.Commitees.Where(x=>x.ResidenceId == residence.ResidenceId).ToListAsync();

                // Items is filled only when at least one committee matches. An empty result is not
                // returned as an empty success list but as an error reply with a 204 code.
                if (commitees.Count != 0)
                {
                    foreach (Commitee commitee in commitees)
                    {
                        // Each entity is copied into a message with the same fields that
                        // GetCommiteeById returns.
                        CommiteeRequest commiteeRequest = new()
                        {
                            CommiteeId = commitee.CommiteeId.ToString(),
                            Name = commitee.Name,
                            Unit = commitee.Unit,
                            Position= commitee.Position,
                            ContactNumber = commitee.ContactNumber,
                        };

                        commiteeRequests.Add(commiteeRequest);
                    }

                    obj.Items.AddRange(commiteeRequests);
                    return await Task.FromResult(obj);
                }

                obj.Error = new ErrorModel
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false,
                };

                return await Task.FromResult(obj);
            }
            catch (Exception ex)
            {
                obj.Error = new ErrorModel
                {
                    Message = $"{ex.Message} {ex.InnerException?.Message}",
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(obj);
            }
        }


        /// <summary>
        /// Elimina un comité según su Id de Comité
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<CommiteeResponse> DeleteCommitee(CommiteeLookupModel request, ServerCallContext context)
        {
            try
            {
                // As in the other lookups, a malformed id goes to the catch as a 500 error instead
                // of a 404.
                Commitee? ifExists = await _db.Commitees.Where(x => x.CommiteeId == Guid.Parse(request.CommiteeId)).FirstOrDefaultAsync();

                if (ifExists is null)
                    return await Task.FromResult(new CommiteeResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });

                // Remove only marks the entity for deletion, and the row is deleted at
                // SaveChangesAsync. A database failure there is reported as a 500 reply by the
                // catch.
                _db.Commitees.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new CommiteeResponse
                {
                    IsOk = true,
                    Response = "Registro eliminado con éxito."
                });
            }
            catch (Exception ex)
            {

                return await Task.FromResult(new CommiteeResponse
                {
                    IsOk = false,
                    Error = new ErrorModel
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }

        }

    }
}
