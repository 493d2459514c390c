/*
 * Exposes create, read, update and delete calls for buildings over gRPC, backed by the EF Core
 * AppDbContext. No handler ever lets an exception escape: each wraps its work in try/catch and
 * reports failure in-band through an Error that carries an HTTP status number (409, 404, 204 or
 * 500) with IsOk false. Lookups by id parse the request string with Guid.Parse, so a malformed id
 * lands in the catch as a 500 rather than as a 404. Every call is gated by role-based Authorize
 * attributes, and only the update call also admits the User role.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Protos;
using SOLRITRA.Utility.Models;
using System.Net;
using static SOLRITRA.GrpcService.Protos.RpcBuilding;

namespace SOLRITRA.GrpcService.Services
{
    public class BuildingService : RpcBuildingBase
    {
        /// <summary>
        /// Every handler reads and writes through this one context, and each write commits with its
        /// own SaveChangesAsync call.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public BuildingService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<BuildingResponse> InsertBuilding(BuildingRequest request, ServerCallContext context)
        {
            try
            {

                // Uniqueness is checked by exact BuildingName match before inserting; for example,
                // if "Torre A" is already stored, the call returns 409 Conflict and writes
                // nothing.
                var building = await _db.Buildings.Where(x => x.BuildingName == request.BuildingName).FirstOrDefaultAsync();

                if (building != null)
                {
                    return await Task.FromResult(new BuildingResponse()
                    {
                        IsOk = false,
                        Error = new()
                        {
                            Message = "Ya existe un edifico con ese nombre.",
                            Code = Convert.ToInt32(HttpStatusCode.Conflict),
                            IsOk = false
                        }
                    });

                }
                else
                {
                    // The server assigns the new row a fresh Guid and the local time, and
                    // IsUnitCreated always starts false; the remaining fields are copied from the
                    // request as given.
                    var model = new Building()
                    {
                        BuildingId = Guid.NewGuid(),
                        BuildingName = request.BuildingName,
                        BuildingPrefix = request.BuildingPrefix,
                        TotalFloor = request.TotalFloor,
                        UnitPerFloor = request.UnitPerFloor,
                        Description = request.Description,
                        Status = request.Status,
                        IsUnitCreated = false,
                        DateCreated = DateTime.Now
                    };

                    // The success message is returned only after SaveChangesAsync completes; a
                    // database failure skips it and is reported by the catch below.
                    _db.Buildings.Add(model);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new BuildingResponse()
                    {
                        IsOk = true,
                        Response = $"Tu edificio {request.BuildingName} se añadió con éxito."
                    });
                }


            }
            catch (Exception ex)
            {
                // The message joins the exception text with its inner exception text, when there
                // is one, separated by a space.
                return await Task.FromResult(new BuildingResponse()
                {
                    IsOk = false,
                    Error = new()
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }

        }

        /// <summary>
        /// This role list differs from the other handlers in that it also admits User.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<BuildingResponse> UpdateBuilding(BuildingRequest request, ServerCallContext context)
        {
            try
            {
                // A non-Guid string, such as an empty id, makes Guid.Parse throw; the catch then
                // turns this into a 500 response, not a 404.
                var model = await _db.Buildings.Where(x => x.BuildingId == Guid.Parse(request.BuildingId)).FirstOrDefaultAsync();

                if (model != null)
                {

                    // This is a partial update: an empty string or a zero number means "keep the
                    // current value", so this call cannot set a name or prefix to empty or a count
                    // to 0. For example, a request with TotalFloor 0 and UnitPerFloor 4 changes
                    // only UnitPerFloor.
                    if (!string.IsNullOrEmpty(request.BuildingName)) model.BuildingName = request.BuildingName; else model.BuildingName = model.BuildingName;
                    if (!string.IsNullOrEmpty(request.BuildingPrefix)) model.BuildingPrefix = request.BuildingPrefix; else model.BuildingPrefix = model.BuildingPrefix;
                    if (request.TotalFloor != 0) model.TotalFloor = request.TotalFloor; else model.TotalFloor = model.TotalFloor;
                    if (request.UnitPerFloor != 0) model.UnitPerFloor = request.UnitPerFloor; else model.UnitPerFloor = model.UnitPerFloor;
                    // Description is tested for null rather than emptiness, so an empty
                    // Description does overwrite the stored one.
                    if (request.Description != null) model.Description = request.Description; else model.Description = model.Description;
                    if (request.Status != 0) model.Status = request.Status; else model.Status = model.Status;
                    // DateModified is stamped on every successful update, even when no field
                    // actually changed.
                    model.DateModified = DateTime.Now;

                    // The entity is already tracked from the query above; Update marks it modified
                    // so that SaveChangesAsync writes it.
                    _db.Buildings.Update(model);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new BuildingResponse()
                    {
                        IsOk = true,
                        Response = $"Tu edificio {request.BuildingName} se actualizó con éxito."
                    });
                }
                else
                {
                    // An unknown id gives 404 with IsOk false, and nothing is written.
                    return await Task.FromResult(new BuildingResponse()
                    {
                        IsOk = false,
                        Error = new()
                        {
                            Message = "Error actualizando edificio.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }


            }
            catch (Exception ex)
            {
                return await Task.FromResult(new BuildingResponse()
                {
                    IsOk = false,
                    Error = new()
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// BuildingRequest serves as the reply type here; on failure only its Error is filled, so
        /// callers tell success from failure by whether Error is set.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<BuildingRequest> GetBuildingById(BuildingLookupModel request, ServerCallContext context)
        {
            try
            {
                var model = new BuildingRequest();

                // The same Guid.Parse rule applies: a malformed id ends in the catch with a 500.
                var result = await _db.Buildings.Include(u => u.Units).Where(i => i.BuildingId == Guid.Parse(request.BuildingId)).FirstOrDefaultAsync();
                
                if (result != null)
                {
                    model.BuildingId = result.BuildingId.ToString();
                    // A null name or prefix is mapped to an empty string, because protobuf string
                    // fields in C# reject null.
                    model.BuildingName = result.BuildingName ?? "";
                    model.BuildingPrefix = result.BuildingPrefix ?? "";
                    model.TotalFloor = result.TotalFloor;
                    model.UnitPerFloor = result.UnitPerFloor;
                    model.Description = result.Description;
                    model.Status = result.Status;

                    return await Task.FromResult(model);

                }
                else
                {
                    // When no row matches, an otherwise empty model is returned carrying a 404
                    // Error.
                    model.Error = new()
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    };

                    return await Task.FromResult(model);
                }
            }
            catch (Exception ex)
            {
                var model = new BuildingRequest()
                {
                    Error = new()
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };

                return await Task.FromResult(model);
            }
        }

        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<BuildingsList> GetAllBuildings(Empty request, ServerCallContext context)
        {
            try
            {
                var model = new BuildingsList();

                List<BuildingRequest> list = new();

                // Every building is loaded in one query, with no paging or filtering.
                var result = await _db.Buildings.Include(u => u.Units).ToListAsync();

                // An empty table is reported as an Error with 204 NoContent and IsOk false, not as
                // a successful empty list.
                if (result.Count > 0)
                {
                    foreach (var x in result)
                    {
                        var buildingRequest = new BuildingRequest()
                        {
                            BuildingId = x.BuildingId.ToString(),
                            BuildingName = x.BuildingName ?? "",
                            BuildingPrefix = x.BuildingPrefix ?? "",
                            TotalFloor = x.TotalFloor,
                            UnitPerFloor = x.UnitPerFloor,
                            Description = x.Description,
                            Status = x.Status
                        };


                        // Only the residence id and name are copied, and only when the building's
                        // Residence is non-null; otherwise the field is left unset.
                        if (x.Residence != null)
                        {
                            var residence = new ResidenceRequest()
                            {
                                ResidenceId = x.Residence.ResidenceId.ToString(),
                                ResidenceName = x.Residence.ResidenceName ?? "",
                            };

                            buildingRequest.Residence = residence;
                        }
                        else
                        {
                            buildingRequest.Residence = null;
                        }

                        list.Add(buildingRequest);

                    }

                    // Items is a repeated field, so the collected entries are appended in one step
                    // after the loop.
                    model.Items.AddRange(list);

                    return await Task.FromResult(model);
                }
                else
                {
                    model.Error = new()
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };

                    return await Task.FromResult(model);
                }




            }
            catch (Exception ex)
            {
                // On an exception the list comes back with no items, only the 500 Error.
                var model = new BuildingsList()
                {
                    Error = new()
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                };

                return await Task.FromResult(model);
            }
        }

        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<BuildingResponse> DeleteBuilding(BuildingLookupModel request, ServerCallContext context)
        {
            try
            {
                // The existing row is fetched first so that a missing id can be answered with 404
                // instead of failing on Remove.
                var ifExists = await _db.Buildings.Where(x => x.BuildingId == Guid.Parse(request.BuildingId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // The row is removed and committed in one step; any database error raised
                    // while saving, for example from related rows, ends in the catch as a 500.
                    _db.Buildings.Remove(ifExists);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new BuildingResponse()
                    {
                        IsOk = true,
                        Response = $"Edificio eliminado con éxito."
                    });
                }
                else
                {
                    // An id that parses but matches no row gives 404, and nothing is deleted.
                    return await Task.FromResult(new BuildingResponse()
                    {
                        IsOk = false,
                        Error = new()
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
                // As in the other handlers, the exception text and any inner exception text are
                // returned with code 500.
                return await Task.FromResult(new BuildingResponse()
                {
                    IsOk = false,
                    Error = new()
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
