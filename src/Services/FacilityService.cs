/*
 * Exposes create, update, read, list and delete calls for facility records over gRPC, backed by
 * the EF Core AppDbContext, with each call limited by a role-based Authorize attribute. Each
 * method does one lookup, then at most one SaveChangesAsync, and returns a message built from the
 * entity. Failures are never raised as gRPC status errors: any exception is caught and returned
 * inside the response's Error model with code 500, so callers must check IsOk or Error. Ids arrive
 * as strings and are parsed with Guid.Parse inside the try, so a malformed id also comes back as
 * that 500-style error.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;


namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Implements the generated RpcFacility base; the gRPC host creates it per call with the
    /// injected context, so no state carries over between calls.
    /// </summary>
    public class FacilityService : RpcFacility.RpcFacilityBase
    {
        /// <summary>
        /// Context that every method queries and saves through; the entities it returns are
        /// tracked, so edits to them are written by the next SaveChangesAsync.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public FacilityService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Adds a facility only when no existing row has the same Name; a duplicate returns IsOk
        /// false with code 409 (Conflict) and writes nothing.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<FacilityResponse> InsertFacility(FacilityRequest request, ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.Facilitys
                    .FirstOrDefaultAsync(x => x.Name == request.Name);
                if (ifExists == null)
                {
                    // The id is generated here rather than taken from the request, and DateCreated
                    // uses the server's local clock.
                    var newRegister = new Facility
                    {
                        FacilityId = Guid.NewGuid(),
                        Name = request.Name,
                        Description = request.Description,
                        Status = request.Status,
                        DateCreated = System.DateTime.Now
                    };
                    _db.Facilitys.Add(newRegister);
                    await _db.SaveChangesAsync();
                    // Awaiting Task.FromResult completes at once; it just hands back the built
                    // response.
                    return await Task.FromResult(new FacilityResponse { IsOk = true, Response = $"Tu instalación {request.Name} agregada con éxito." });
                }
                else
                    return await Task.FromResult(new FacilityResponse { IsOk = false, Error = new ErrorModel { Message = "Nombre de instalación ya está registrado.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false } });
            }
            catch (Exception ex)
            {
                // The message joins the outer and inner exception messages; with no inner
                // exception the null-conditional yields null, so the text ends in a trailing
                // space.
                return await Task.FromResult(new FacilityResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
        /// <summary>
        /// Partial update: an empty Name or Description, or a Status of Unspecified, keeps the
        /// stored value. For example, a request with only Status set changes only Status and
        /// DateModified.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<FacilityResponse> UpdateFacility(FacilityRequest request, ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.Facilitys
                    .FirstOrDefaultAsync(x => x.FacilityId == Guid.Parse(request.FacilityId));
                if (ifExists != null)
                {
                    // The else branches assign each field to itself, which leaves the stored value
                    // as it was.
                    if (!string.IsNullOrEmpty(request.Name)) ifExists.Name = request.Name; else ifExists.Name = ifExists.Name;
                    if (!string.IsNullOrEmpty(request.Description)) ifExists.Description = request.Description; else ifExists.Description = ifExists.Description;
                    if (request.Status != FacilityStatus.Unspecified) ifExists.Status = request.Status; else ifExists.Status = ifExists.Status;
                    ifExists.DateModified = System.DateTime.Now;
                    // The entity is already tracked from the query above; Update marks it modified
                    // so SaveChangesAsync writes its columns.
                    _db.Facilitys.Update(ifExists);
                    await _db.SaveChangesAsync();
                    // The confirmation echoes request.Name, not the stored name, so it shows an
                    // empty name when the name was left unchanged.
                    return await Task.FromResult(new FacilityResponse { IsOk = true, Response = $"Tu instalación {request.Name} se actualizó con éxito." });
                }
                else
                    return await Task.FromResult(new FacilityResponse { IsOk = false, Error = new ErrorModel { Message = "Error actualizando instalación.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new FacilityResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
        /// <summary>
        /// Reuses the FacilityRequest message as the reply; success fills the four fields and
        /// leaves Error unset, while not-found sets only Error with code 404.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<FacilityRequest> GetFacilityById(FacilityLookupModel request, ServerCallContext context)
        {
            try
            {
                var response = new FacilityRequest();
                var ifExists = await _db.Facilitys
                    .FirstOrDefaultAsync(i => i.FacilityId == Guid.Parse(request.FacilityId));
                if (ifExists != null)
                {
                    response.FacilityId = ifExists.FacilityId.ToString();
                    response.Name = ifExists.Name;
                    response.Description = ifExists.Description;
                    response.Status = ifExists.Status;
                    return await Task.FromResult(response);
                }
                else
                {
                    // The other fields keep their message defaults, so callers must check Error
                    // before reading them.
                    response.Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = (int)System.Net.HttpStatusCode.NotFound, IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new FacilityRequest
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
        /// The only call also open to the User role; it lists the facilities linked to one
        /// residence through the ResidenceFacilities join rows.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<FacilitiesList> GetAllFacilitiesByResidenceById(ResidenceFacilityLookupModel request, ServerCallContext context)
        {
            try
            {
                var list = new List<FacilityRequest>();
                // Filters on the navigation's ResidenceId, and Include loads each row's Facility
                // so item.Facility is populated in the loop below.
                var result = await _db.ResidenceFacilities.Where(i => i.Residence.ResidenceId == Guid.Parse(request.ResidenceId)).Include(i => i.Facility).ToListAsync();
                if (result.Count > 0)
                {
                    foreach (var item in result)
                    {
                        var facility = new FacilityRequest
                        {
                            FacilityId = item.Facility.FacilityId.ToString(),
                            Name = item.Facility.Name,
                            Description = item.Facility.Description,
                            Status = item.Facility.Status
                        };
                        list.Add(facility);
                    }
                    var response = new FacilitiesList();
                    response.Items.AddRange(list);
                    return await Task.FromResult(response);
                }
                else
                {
                    var response = new FacilitiesList();
                    // An empty result is reported as an error with code 204 (NoContent) and IsOk
                    // false, so a residence with no facilities looks like a failure to the caller.
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                var response = new FacilitiesList();
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }
        /// <summary>
        /// Loads the whole Facilitys table in one query with no paging, then copies each row into a
        /// FacilityRequest.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<FacilitiesList> GetAllFacilities(Empty request, ServerCallContext context)
        {
            try
            {
                var list = new List<FacilityRequest>();
                var result = await _db.Facilitys.ToListAsync();
                if (result.Count > 0)
                {
                    foreach (var item in result)
                    {
                        var facility = new FacilityRequest
                        {
                            FacilityId = item.FacilityId.ToString(),
                            Name = item.Name,
                            Description = item.Description,
                            Status = item.Status
                        };
                        list.Add(facility);
                    }
                    var response = new FacilitiesList();
                    response.Items.AddRange(list);
                    return await Task.FromResult(response);
                }
                else
                {
                    var response = new FacilitiesList();
                    // As in the residence query, an empty table returns an error with code 204
                    // instead of an empty Items list.
                    response.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(response);
                }
            }
            catch (Exception ex)
            {
                var response = new FacilitiesList();
                response.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(response);
            }
        }
        /// <summary>
        /// Deletes by id; a missing record returns code 404 and nothing is removed.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<FacilityResponse> DeleteFacility(FacilityLookupModel request, ServerCallContext context)
        {
            try
            {
                // Where followed by FirstOrDefaultAsync gives the same row that the predicate form
                // used in the other methods would.
                var ifExists = await _db.Facilitys
                    .Where(x => x.FacilityId == Guid.Parse(request.FacilityId)).FirstOrDefaultAsync();
                if (ifExists == null)
                    return await Task.FromResult(new FacilityResponse { IsOk = false, Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

                _db.Facilitys.Remove(ifExists);
                // The row is removed only here. If the database rejects the delete, for example
                // through a constraint, the exception reaches the catch and is returned as a 500
                // error.
                await _db.SaveChangesAsync();

                return await Task.FromResult(new FacilityResponse { IsOk = true, Response = "Instalación eliminada con éxito." });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new FacilityResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
    }
}
