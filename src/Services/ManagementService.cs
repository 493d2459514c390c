/*
 * Exposes gRPC operations that create, update, read and delete management records and their
 * attached files, stored through an Entity Framework context. Each handler maps between protobuf
 * messages and the Management and ManagementDoc entities, and calls SaveChangesAsync after each
 * change. Failures are not raised as gRPC status errors: every handler returns a normal reply
 * whose Error field carries a message and an HTTP status code, so callers must check IsOk or
 * Error. Documents link to a management through their Management navigation. Update and delete
 * clear a management's documents before replacing them or removing the management.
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
    /// Handlers override the generated RpcManagementBase methods, so the gRPC host routes calls
    /// here. The role list on each Authorize attribute limits who can reach that method.
    /// </summary>
    public class ManagementService : RpcManagement.RpcManagementBase
    {
        /// <summary>
        /// Database context used by every handler; entities it loads are tracked, which is why
        /// UpdateManagement can change the loaded record in place and then save it.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public ManagementService(AppDbContext db,
            AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Insert and update also admit the User role, while reads and delete are limited to the
        /// three administrative roles.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public async override Task<ManagementResponse> InsertManagement(ManagementRequest request, ServerCallContext context)
        {
            try
            {
                // Name acts as a uniqueness key: if a record with the same Name already exists,
                // the insert returns a Conflict reply instead of adding a duplicate.
                var ifExists = await _db.Managements.FirstOrDefaultAsync(i => i.Name == request.Name);
                if (ifExists == null)
                {
                    // The id is generated here rather than taken from the request, and DateCreated
                    // uses the server's local time.
                    var newMng = new Management()
                    {
                        ManagementId = Guid.NewGuid(),
                        Name = request.Name,
                        PhoneNumber = request.PhoneNumber,
                        OfficeNumber = request.OfficeNumber,
                        EmailAddress = request.EmailAddress,
                        Address1 = request.Address1,
                        Address2 = request.Address2,
                        City = request.City,
                        State = request.State,
                        ZipCode = request.ZipCode,
                        Country = request.Country,
                        Description = request.Description,
                        Status = request.Status,
                        DateCreated = DateTime.Now,
                    };
                    _db.Managements.Add(newMng);
                    // The management row is saved before its documents, so the documents reference
                    // a record that already exists.
                    await _db.SaveChangesAsync();
                    if (request.ManagementDocs is not null)
                    {
                        foreach (var i in request.ManagementDocs)
                        {
                            // Bytes are copied out of the protobuf ByteString into a plain array
                            // for storage. Each document is saved on its own, so any documents
                            // saved before an exception remain stored with the management.
                            var managementDoc = new ManagementDoc()
                            {
                                ManagementDocId = Guid.NewGuid(),
                                File = i.File.ToArray(),
                                FileName = i.FileName,
                                FileType = i.FileType,
                                Management = newMng
                            };
                            _db.ManagementDocs.Add(managementDoc);
                            await _db.SaveChangesAsync();
                        }
                    }
                    return await Task.FromResult(new ManagementResponse()
                    {
                        IsOk = true,
                        Response = $"Tu administración {request.Name} se creó con éxito."
                    });
                }
                else
                {
                    // The 409 code lets the caller tell a duplicate name apart from a server
                    // error.
                    return await Task.FromResult(new ManagementResponse()
                    {
                        IsOk = false,
                        Error = new ErrorModel()
                        {
                            Message = "Administración con ese nombre ya existe.",
                            Code = Convert.ToInt32(HttpStatusCode.Conflict),
                            IsOk = false
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a database failure, becomes a 500 code in the reply.
                // The inner exception's message is appended when present; otherwise the message
                // ends with a trailing space.
                return await Task.FromResult(new ManagementResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }
        /// <summary>
        /// Only fields the caller filled in overwrite stored values, so a partial request patches
        /// the record. Documents are replaced as a whole set whenever any are sent.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public async override Task<ManagementResponse> UpdateManagement(ManagementRequest request, ServerCallContext context)
        {
            try
            {
                // Guid.Parse throws on a malformed id; that exception lands in the catch and is
                // reported as a 500 rather than a 404.
                var ifExists = await _db.Managements.FirstOrDefaultAsync(x => x.ManagementId == Guid.Parse(request.ManagementId));
                if (ifExists is not null)
                {
                    // Strings tested with IsNullOrEmpty keep the stored value when sent empty.
                    // Those tested only against null take any non-null value, empty text included,
                    // so those fields can be cleared. Example: Name "" with City "Lima" keeps the
                    // old name and sets City to Lima.
                    ifExists.Name = !string.IsNullOrEmpty(request.Name) ? request.Name : ifExists.Name;
                    ifExists.PhoneNumber = request.PhoneNumber != null ? request.PhoneNumber : ifExists.PhoneNumber;
                    ifExists.OfficeNumber = request.OfficeNumber != null ? request.OfficeNumber : ifExists.OfficeNumber;
                    ifExists.EmailAddress = !string.IsNullOrEmpty(request.EmailAddress) ? request.EmailAddress : ifExists.EmailAddress;
                    ifExists.Address1 = !string.IsNullOrEmpty(request.Address1) ? request.Address1 : ifExists.Address1;
                    ifExists.Address2 = request.Address2 != null ? request.Address2 : ifExists.Address2;
                    ifExists.City = !string.IsNullOrEmpty(request.City) ? request.City : ifExists.City;
                    // Numeric fields treat 0 as not supplied: State 0 keeps the stored state and
                    // State 3 replaces it, so 0 can never be written through this method. Status
                    // follows the same rule.
                    ifExists.State = request.State != 0 ? request.State : ifExists.State;
                    ifExists.ZipCode = request.ZipCode != 0 ? request.ZipCode : ifExists.ZipCode;
                    ifExists.Country = !string.IsNullOrEmpty(request.Country) ? request.Country : ifExists.Country;
                    ifExists.Description = request.Description != null ? request.Description : ifExists.Description;
                    ifExists.Status = request.Status != 0 ? request.Status : ifExists.Status;
                    // DateModified is stamped on every update that finds the record, even when no
                    // field actually changed.
                    ifExists.DateModified = DateTime.Now;
                    _db.Managements.Update(ifExists);
                    await _db.SaveChangesAsync();

                    // An empty document list leaves existing documents untouched. A non-empty list
                    // deletes all current documents and inserts the sent ones, so sending one file
                    // to a management that has three leaves exactly one.
                    if (request.ManagementDocs.Count() > 0)
                    {
                        // Matching on the Management navigation against the tracked entity is
                        // translated by EF Core into a comparison of keys.
                        var docs = await _db.ManagementDocs.Where(x => x.Management == ifExists).ToListAsync();
                        if (docs != null)
                        {
                            _db.ManagementDocs.RemoveRange(docs);
                            await _db.SaveChangesAsync();
                        }
                        foreach (var i in request.ManagementDocs)
                        {
                            var managementDoc = new ManagementDoc()
                            {
                                ManagementDocId = Guid.NewGuid(),
                                File = i.File.ToArray(),
                                FileName = i.FileName,
                                FileType = i.FileType,
                                Management = ifExists
                            };
                            _db.ManagementDocs.Add(managementDoc);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // The reply text uses request.Name, which may be empty when the caller left
                    // the name unchanged.
                    return await Task.FromResult(new ManagementResponse()
                    {
                        IsOk = true,
                        Response = $"Tu perfil de administración {request.Name} actualizado con éxito."
                    });
                }
                else
                {
                    // No record with that id yields a 404 code.
                    return await Task.FromResult(new ManagementResponse()
                    {
                        IsOk = false,
                        Error = new ErrorModel()
                        {
                            Message = "Error actualizando perfil de administración.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ManagementResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Returns the record in a ManagementRequest message, reusing the request type as the
        /// reply. A missing id is reported through that message's Error field.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<ManagementRequest> GetManagementById(ManagementLookupModel request, ServerCallContext context)
        {
            try
            {
                var mng = new ManagementRequest();
                // Include loads the documents in the same query, so their file bytes are available
                // to copy into the reply.
                var ifExists = await _db.Managements
                    .Include(r => r.ManagementDocs)
                    .FirstOrDefaultAsync(i => i.ManagementId == Guid.Parse(request.ManagementId));
                if (ifExists is not null)
                {
                    mng.ManagementId = ifExists.ManagementId.ToString();
                    mng.Name = ifExists.Name;
                    mng.PhoneNumber = ifExists.PhoneNumber;
                    mng.OfficeNumber = ifExists.OfficeNumber;
                    mng.EmailAddress = ifExists.EmailAddress;
                    mng.Address1 = ifExists.Address1;
                    mng.Address2 = ifExists.Address2;
                    mng.City = ifExists.City;
                    mng.State = ifExists.State;
                    mng.ZipCode = ifExists.ZipCode;
                    mng.Country = ifExists.Country;
                    mng.Description = ifExists.Description;
                    mng.Status = ifExists.Status;

                    if (ifExists.ManagementDocs is not null)
                    {
                        var docs = new List<ManagementDocModel>();
                        foreach (var i in ifExists.ManagementDocs)
                        {
                            var docModel = new ManagementDocModel()
                            {
                                ManagementDocId = i.ManagementDocId.ToString(),
                                File = Google.Protobuf.ByteString.CopyFrom(i?.File),
                                FileName = i?.FileName,
                                FileType = i?.FileType,
                            };
                            docs.Add(docModel);
                        }
                        // Adding a sequence to a protobuf repeated field appends every element.
                        mng.ManagementDocs.Add(docs);
                    }

                    return await Task.FromResult(mng);
                }
                else
                {
                    // Not found still returns a reply message: only Error is set, and the other
                    // fields stay at their protobuf defaults.
                    mng.Error = new ErrorModel
                    {
                        Message = "Datos no encontrados. Id inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    };
                    return await Task.FromResult(mng);
                }
            }
            catch (Exception ex)
            {
                // On an exception, a fresh message is returned carrying only Error, with no
                // partial data.
                return await Task.FromResult(new ManagementRequest()
                {
                    Error = new ErrorModel()
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Lists every management with its documents in a single response. An empty table is
        /// reported through Error with code 204, alongside an empty Items list.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<ManagementsList> GetAllManagements(Empty request, ServerCallContext context)
        {
            try
            {
                var mngs = new ManagementsList();
                // All rows, including every document's file bytes, are loaded into memory at once.
                var managements = await _db.Managements.Include(r => r.ManagementDocs).ToListAsync();
                if (managements.Count != 0)
                {
                    var list = new List<ManagementRequest>();
                    foreach (var i in managements)
                    {
                        var mng = new ManagementRequest()
                        {
                            Name = i.Name,
                            ManagementId = i.ManagementId.ToString(),
                            PhoneNumber = i.PhoneNumber,
                            OfficeNumber = i.OfficeNumber,
                            EmailAddress = i.EmailAddress,
                            Address1 = i.Address1,
                            Address2 = i.Address2,
                            City = i.City,
                            State = i.State,
                            ZipCode = i.ZipCode,
                            Country = i.Country,
                            Description = i.Description,
                            Status = i.Status,
                        };
                        // Only the residence's id and name are copied into the reply.
                        if (i.Residence is not null)
                        {
                            var residence = new ResidenceRequest()
                            {
                                ResidenceId = i.Residence.ResidenceId.ToString(),
                                ResidenceName = i.Residence.ResidenceName
                            };
                            mng.Residence = residence;
                        }
                        else
                        {
                            // Assigning null to a protobuf message field clears it, so the reply
                            // carries no residence.
                            mng.Residence = null;
                        }

                        if (i.ManagementDocs is not null)
                        {
                            var docs = new List<ManagementDocModel>();
                            foreach (var j in i.ManagementDocs)
                            {
                                var docm = new ManagementDocModel()
                                {
                                    ManagementDocId = j.ManagementDocId.ToString(),
                                    File = Google.Protobuf.ByteString.CopyFrom(j?.File),
                                    FileName = j?.FileName,
                                    FileType = j?.FileType,
                                };
                                docs.Add(docm);
                            }
                            mng.ManagementDocs.Add(docs);
                        }
                        list.Add(mng);
                    }
                    // Items are appended in the order the query returned them; the query sets no
                    // explicit ordering.
                    mngs.Items.AddRange(list);
                    return await Task.FromResult(mngs);
                }
                else
                {
                    mngs.Error = new ErrorModel { Message = "Datos no encontrados", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(mngs);
                }
            }
            catch (Exception ex)
            {
                var mngs = new ManagementsList();
                mngs.Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(mngs);
            }
        }

        /// <summary>
        /// Fetches a single document by its own id, without loading or checking its management.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<ManagementDocModel> GetManagementDocById(ManagementDocLookUpModel request, ServerCallContext context)
        {
            try
            {
                // A malformed id makes Guid.Parse throw inside the try, which produces a 500
                // reply.
                var ifExists = await _db.ManagementDocs
                    .Where(i => i.ManagementDocId == Guid.Parse(request.ManagementDocId))
                    .FirstOrDefaultAsync();
                if (ifExists is not null)
                {
                    var managementDoc = new ManagementDocModel
                    {
                        ManagementDocId = ifExists.ManagementDocId.ToString(),
                        File = Google.Protobuf.ByteString.CopyFrom(ifExists?.File),
                        FileName = ifExists?.FileName,
                        FileType = ifExists?.FileType,
                    };

                    return await Task.FromResult(managementDoc);
                }
                else
                {
                    return await Task.FromResult(new ManagementDocModel()
                    {
                        Error = new ErrorModel()
                        {
                            Message = "Datos no encontrados. Id Inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions yield a document message holding only Error, with empty bytes and
                // names.
                return await Task.FromResult(new ManagementDocModel()
                {
                    Error = new ErrorModel()
                    {
                        Message = ex.Message + " " + ex.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Deletes a management after deleting its documents, using two separate saves.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<ManagementResponse> DeleteManagement(ManagementLookupModel request, ServerCallContext context)
        {
            // This lookup runs before the try block, so an exception here, such as one from a
            // malformed id, is not turned into an Error reply and reaches the gRPC pipeline
            // instead.
            var ifExists = await _db.Managements
                .Where(x => x.ManagementId == Guid.Parse(request.ManagementId))
                .FirstOrDefaultAsync();
            if (ifExists == null)
                return await Task.FromResult(new ManagementResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
                    {
                        Message = "Datos no encontrados. Id Inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    }
                });

            try
            {
                // Documents are removed and saved first, so the management is deleted only once no
                // document row points at it.
                var managementDocList = await _db.ManagementDocs
                    .Where(x => x.Management == ifExists)
                    .ToListAsync();
                if (managementDocList is not null)
                {
                    _db.ManagementDocs.RemoveRange(managementDocList);
                    await _db.SaveChangesAsync();
                }

                // This is a separate save. If it throws, the documents have already been deleted
                // while the management row stays, and the reply carries a 500 code.
                _db.Managements.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new ManagementResponse()
                {
                    IsOk = true,
                    Response = "Perfil de Administración eliminado con éxito."
                });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ManagementResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel()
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
