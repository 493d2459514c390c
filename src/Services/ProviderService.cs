/*
 * Handles the gRPC calls that create, update, read, list and delete service-provider records, all
 * through the one injected Entity Framework context. Each handler runs a single query or save and
 * maps between the database entity and the protobuf message types, converting ids between Guid and
 * string. Exceptions raised inside a handler's try block are caught and returned as an Error
 * carrying a message and an HTTP status number, so clients must check IsOk or Error rather than
 * the gRPC status. Which callers may use each method is set by the role list in its Authorize
 * attribute.
 */
using Grpc.Core;
using Google.Protobuf;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using Microsoft.AspNetCore.Authorization;
using System.Net;
using System.Security.Claims;
using Microsoft.EntityFrameworkCore;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Each override answers the matching RPC of the generated base class; requests and replies are
    /// the protobuf types, never the entity.
    /// </summary>
    public class ProviderService : RpcSerProvider.RpcSerProviderBase
    {

        /// <summary>
        /// Shared by every handler in the instance; SaveChangesAsync commits whatever the current
        /// call added, changed or removed on it.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public ProviderService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Creates a provider unless one with the same CompanyName already exists, and reports the
        /// outcome in the response rather than returning the new record.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<SerProviderResponse> InsertSerProvider(SerProviderRequest request, ServerCallContext context)
        {
            try
            {
                // The duplicate check is an equality match on CompanyName only; any matching row,
                // whatever its other fields, yields the Conflict reply (code 409).
                var ifExists = await _db.SerProviders.Where(x => x.CompanyName == request.CompanyName).FirstOrDefaultAsync();
                if (ifExists == null)
                {
                    var residence = new Residence();
                    // A malformed ResidenceId makes Guid.Parse throw, which the catch turns into a
                    // 500 reply; a well-formed id with no matching row makes FindAsync return
                    // null, so the provider is saved with no residence.
                    if (request.ResidenceId != null)
                    {
                        residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                    }
                    // The id is generated here, never taken from the request, and DateCreated uses
                    // the server's local clock.
                    var provider = new SerProvider()
                    {
                        SerProviderId = Guid.NewGuid(),
                        CompanyName = request.CompanyName,
                        Description = request.Description,
                        PhoneNumber = request.PhoneNumber,
                        Link = request.Link,
                        Status = request.Status,
                        Logo = request.Logo.ToByteArray(),
                        Residence = residence,
                        Price = request.Price,
                        Natureofbusiness = request.Natureofbusiness,
                        DateCreated = DateTime.Now
                    };
                    _db.SerProviders.Add(provider);
                    // Database errors raised while saving also end in the catch block and come
                    // back as a 500 reply.
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new SerProviderResponse() { IsOk = true, Response = "Se agregó con éxito al proveedor de servicios." });
                }
                else
                {
                    return await Task.FromResult(new SerProviderResponse { IsOk = false, Error = new ErrorModel() { Message = "Proveedor de servicio ya existe.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false } });
                }
            }
            catch (Exception ex)
            {
                // The text is the outer message, a space, then any inner exception message; with
                // no inner exception it ends in a trailing space.
                return await Task.FromResult(new SerProviderResponse { IsOk = false, Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
        /// <summary>
        /// Applies a partial update: each request field either replaces the stored value or, when
        /// left at its empty marker, keeps it.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<SerProviderResponse> UpdateSerProvider(SerProviderRequest request, ServerCallContext context)
        {
            try
            {
                // A malformed SerProviderId throws and becomes a 500 reply; a valid id with no row
                // returns the 404 reply below.
                var ifExists = await _db.SerProviders.Where(x => x.SerProviderId == Guid.Parse(request.SerProviderId)).FirstOrDefaultAsync();
                if (ifExists != null)
                {
                    // An empty string means keep the stored value, so these text fields cannot be
                    // cleared through this call; a request with CompanyName "" and Price "20"
                    // changes only Price.
                    ifExists.CompanyName = string.IsNullOrEmpty(request.CompanyName) ? ifExists.CompanyName : request.CompanyName;
                    ifExists.Description = string.IsNullOrEmpty(request.Description) ? ifExists.Description : request.Description;
                    ifExists.PhoneNumber = string.IsNullOrEmpty(request.PhoneNumber) ? ifExists.PhoneNumber : request.PhoneNumber;
                    ifExists.Link = string.IsNullOrEmpty(request.Link) ? ifExists.Link : request.Link;
                    ifExists.Price = string.IsNullOrEmpty(request.Price) ? ifExists.Price : request.Price;
                    ifExists.Natureofbusiness = string.IsNullOrEmpty(request.Natureofbusiness) ? ifExists.Natureofbusiness : request.Natureofbusiness;
                    // Pending is treated as no change: a request carrying Pending leaves the
                    // stored status, any other status replaces it, so this call never sets a
                    // provider back to Pending.
                    ifExists.Status = request.Status != ProviderStatus.Pending? request.Status : ifExists.Status;
                    // An empty logo keeps the stored image; any non-empty bytes replace it
                    // completely.
                    ifExists.Logo = request.Logo.Count() == 0 ? ifExists.Logo : request.Logo.ToByteArray();
                    ifExists.DateModified = DateTime.Now;

                    // Update marks the whole entity as modified, so every column is written, not
                    // only those that changed.
                    _db.SerProviders.Update(ifExists);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new SerProviderResponse() { IsOk = true, Response = "Detalles del proveedor de servicios actualizados con éxito." });
                }
                else
                {
                    return await Task.FromResult(new SerProviderResponse { IsOk = false, Error = new ErrorModel() { Message = "Error actualizando información.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new SerProviderResponse { IsOk = false, Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
        /// <summary>
        /// Returns one provider in the request message shape, with its residence id and name
        /// attached when the provider has one.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<SerProviderRequest> GetSerProviderById(SerProviderLookupModel request, ServerCallContext context)
        {
            try
            {
                SerProviderRequest serProvider = new();

                // Include loads the residence in the same query so the mapping below can read its
                // name.
                var provider = await _db.SerProviders.Where(i => i.SerProviderId == Guid.Parse(request.SerProviderId)).Include(u => u.Residence).FirstOrDefaultAsync();
                if (provider != null)
                {
                    serProvider.SerProviderId = provider.SerProviderId.ToString();
                    serProvider.CompanyName = provider.CompanyName;
                    serProvider.Description = provider.Description;
                    serProvider.PhoneNumber = provider.PhoneNumber;
                    serProvider.Link = provider.Link;
                    serProvider.Price = provider.Price;
                    serProvider.Natureofbusiness = provider.Natureofbusiness;
                    serProvider.Status = provider.Status;

                    if (provider.Residence != null)
                    {
                        var residence = new ResidenceRequest()
                        {
                            ResidenceId = provider.Residence.ResidenceId.ToString(),
                            ResidenceName = provider.Residence.ResidenceName,
                        };
                        serProvider.Residence = residence;
                    }
                    else
                    {
                        // Leaves the residence field unset in the reply, so a client sees no
                        // residence rather than an empty one.
                        serProvider.Residence = null;
                    }

                    return await Task.FromResult(serProvider);
                }
                else
                {
                    // A missing record still returns the message type, with only Error set and
                    // every data field at its default.
                    serProvider.Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                    return await Task.FromResult(serProvider);
                }


            }
            catch (Exception ex)
            {
                var serProvider = new SerProviderRequest
                {
                    Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
                };
                return await Task.FromResult(serProvider);
            }
        }
        /// <summary>
        /// Lists the providers linked to the requested residence; unlike the other methods, User
        /// and Technician roles may also call it.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User,Technician")]
        public async override Task<SerProvidersList> GetAllSerProviders(ResSerProviderLookupModel request, ServerCallContext context)
        {
            var results = new SerProvidersList();
            try
            {
                var responseItems = new List<SerProviderRequest>();
                var residence = new Residence();
                // A malformed id throws and becomes a 500 reply; an unknown id leaves residence
                // null after FindAsync.
                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }
                // Include loads each provider's residence so the loop can copy its id and name
                // without further queries.
                var providers = await _db.SerProviders.Where(x => x.Residence == residence).Include(r => r.Residence).ToListAsync();

                // An empty result is reported as an Error with code 204 and no items, not as an
                // empty successful list.
                if (providers.Count > 0)
                {
                    foreach (var item in providers)
                    {

                        var serProvider = new SerProviderRequest
                        {
                            SerProviderId = item.SerProviderId.ToString(),
                            CompanyName = item.CompanyName,
                            Logo = ByteString.CopyFrom(item.Logo),
                            Description = item.Description,
                            PhoneNumber = item.PhoneNumber,
                            Link = item.Link,
                            Price = item.Price,
                            Natureofbusiness = item.Natureofbusiness,
                            Status = item.Status,
                        };
                        if (item.Residence != null)
                        {
                            var residenceRequest = new ResidenceRequest()
                            {
                                ResidenceId = item.Residence.ResidenceId.ToString(),
                                ResidenceName = item.Residence.ResidenceName,
                            };
                            serProvider.Residence = residenceRequest;
                        }
                        else
                        {
                            serProvider.Residence = null;
                        }

                        responseItems.Add(serProvider);
                    }
                    // Items are collected in a local list and appended to the reply's repeated
                    // field in one step.
                    results.Items.AddRange(responseItems);
                    return await Task.FromResult(results);

                }
                else
                {
                    results.Error = new ErrorModel() { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(results);
                }
            }
            catch (Exception ex)
            {
                // Because results is created before the try block, an exception after some items
                // were added would still return those items alongside the Error.
                results.Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(results);
            }
        }

        /// <summary>
        /// Deletes a provider by id, returning 404 when no row matches and 500 when the id is
        /// malformed or the save fails.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public async override Task<SerProviderResponse> DeleteSerProvider(SerProviderLookupModel request, ServerCallContext context)
        {
            try
            {
                var ifExists = await _db.SerProviders.Where(x => x.SerProviderId == Guid.Parse(request.SerProviderId)).FirstOrDefaultAsync();
                if (ifExists == null) return await Task.FromResult(new SerProviderResponse { IsOk = false, Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

                // Remove only marks the entity as deleted; the row is removed when
                // SaveChangesAsync commits.
                _db.SerProviders.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new SerProviderResponse() { IsOk = true, Response = "Proveedor de Servicio eliminado con éxito." });

            }
            catch (Exception ex)
            {
                return await Task.FromResult(new SerProviderResponse { IsOk = false, Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }
    }
}
