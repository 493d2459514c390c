/*
 * Exposes gRPC operations to create, edit, read, list and delete inquiries through the Entity
 * Framework context, each guarded by role-based authorization. Every method catches its own
 * exceptions and reports failure inside the reply message rather than as a gRPC status. Callers
 * must therefore inspect IsOk or Error instead of relying on the call failing. The proto fields
 * Subject and Message are stored in the entity's Question and Answer properties and are read back
 * the same way. Not-found and empty results carry HTTP-style codes (404, 204) in ErrorModel, while
 * caught exceptions carry 500.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Protos;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility.Models.Inquiry;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Linq;

namespace SOLRITRA.GrpcService.Services
{

    /// <summary>
    /// Retorna los datos de la solicitud.
    /// </summary>
    public class InquiryService : RpcInquiry.RpcInquiryBase
    {
        /// <summary>
        /// Context injected by the constructor; each mutating method calls SaveChangesAsync itself
        /// before replying, so no change waits for a later save.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;

        public InquiryService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }


        #region Inquiry       
        /// <summary>
        /// Guarda una nueva consulta.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<InquiryResponse> InsertInquiry(InquiryRequest request, ServerCallContext context)
        {
            try
            {
                // The id is generated here, so any InquiryId in the request is ignored on insert.
                // Guid.Parse throws on an empty or malformed ResidenceId, and the catch turns that
                // into a 500 reply. DateCreated uses local server time, not UTC.
                var inquiry = new SOLRITRA.Utility.Models.Inquiry.Inquiry
                {
                    InquiryId = Guid.NewGuid(),
                    ResidenceId = Guid.Parse(request.ResidenceId),
                    Question = request.Subject,
                    Answer = request.Message,
                    Status = request.Status,
                    DateCreated = DateTime.Now,
                };
                _db.Inquirys.Add(inquiry);
                // The success reply is built only after this save completes. If the save throws,
                // the catch returns IsOk false with the exception message and inner exception
                // message joined by a space.
                await _db.SaveChangesAsync();

                // Awaiting Task.FromResult just yields the object, and the reply carries no id for
                // the new inquiry.
                return await Task.FromResult(new InquiryResponse { IsOk = true, Response = $"Hola, tu consulta se creó con éxito." });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new InquiryResponse { IsOk = false, Error = new ErrorModel { Message = $"{ex.Message} {ex.InnerException?.Message}", Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Actualiza una consulta/pregunta.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<InquiryResponse> UpdateInquiry(InquiryRequest request, ServerCallContext context)
        {
            try
            {
                // Guid.Parse runs while the query is built, so a malformed InquiryId throws and is
                // reported as 500, not 404.
                var ifExists = await _db.Inquirys.FirstOrDefaultAsync(x => x.InquiryId == Guid.Parse(request.InquiryId));
                if (ifExists != null)
                {
                    // Zero or empty request values mean leave unchanged, so only supplied fields
                    // are touched. Because of this, a status cannot be set to 0 and a text field
                    // cannot be cleared through this call. Example: Status 2 with an empty Subject
                    // and Message changes only Status and DateModified.
                    ifExists.Status = request.Status != 0 ? request.Status : ifExists.Status;
                    ifExists.Question = !string.IsNullOrEmpty(request.Subject) ? request.Subject : ifExists.Question;
                    ifExists.Answer = !string.IsNullOrEmpty(request.Message) ? request.Message : ifExists.Answer;
                    ifExists.DateModified = DateTime.Now;

                    // The entity is already tracked from the query, and Update marks all of its
                    // properties as modified, not only the ones changed above.
                    _db.Inquirys.Update(ifExists);
                    await _db.SaveChangesAsync();

                    return await Task.FromResult(new InquiryResponse { IsOk = true, Response = $"Estado de la consulta actualizado con éxito." });
                }

                // Reached only when no row has the id, which lets callers tell a missing record
                // (404) from a failure (500).
                return await Task.FromResult(new InquiryResponse { IsOk = false, Error = new ErrorModel { Message = "Error actualizando consulta.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new InquiryResponse { IsOk = false, Error = new ErrorModel { Message = $"{ex.Message} {ex.InnerException?.Message}", Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Obtiene el detalle de la solicitud seleccionada.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<InquiryRequest> GetInquiryById(InquiryLookupModel request, ServerCallContext context)
        {
            try
            {
                // One message type carries both data and error: on success Error stays unset, and
                // on failure only Error is filled.
                var inquiryRequest = new InquiryRequest();

                //Busca solicitud
                var ifExists = await _db.Inquirys
                        .Where(i => i.InquiryId == Guid.Parse(request.InquiryId))
                        .FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    inquiryRequest.InquiryId = ifExists.InquiryId.ToString();
                    inquiryRequest.Subject = ifExists.Question;
                    inquiryRequest.Message = ifExists.Answer;
                    inquiryRequest.Status = ifExists.Status;
                    // Dates are sent as strings formatted with the server's current culture, so
                    // clients must parse them with matching rules.
                    inquiryRequest.DateCreated = ifExists.DateCreated.ToString();
                    inquiryRequest.DateModified = ifExists.DateModified.ToString();
                    return await Task.FromResult(inquiryRequest);
                }
                else
                {
                    inquiryRequest.Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false
                    };
                    return await Task.FromResult(inquiryRequest);
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new InquiryRequest
                {
                    Error = new ErrorModel()
                    {
                        Message = $"{ex.Message} {ex.InnerException?.Message}",
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false
                    }
                });
            }
        }

        /// <summary>
        /// Obtiene una lista con todas las consultas.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
        public override async Task<InquirysList> GetAllInquirys(ResInquiryLookupModel request, ServerCallContext context)
        {
            // Created before the try so that the catch can attach its error to the same object it
            // returns.
            var inquirys = new InquirysList();
            try
            {
                var inquirysRequest = new List<InquiryRequest>();
                var residence = new Residence();
                // When FindAsync finds no residence it yields null, and the next query's
                // residence.ResidenceId then throws. The catch reports that as 500 rather than as
                // an empty list.
                if (request.ResidenceId != null)
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

                //Busca solicitud
                var inquirysFind = await _db.Inquirys.Where(x => x.ResidenceId == residence.ResidenceId).OrderByDescending(x => x.DateCreated).ToListAsync();

                if (inquirysFind.Count > 0)
                {
                    foreach (var item in inquirysFind)
                    {
                        var res = new InquiryRequest()
                        {
                            InquiryId = item.InquiryId.ToString(),
                            Subject = item.Question,
                            Message = item.Answer,
                            Status = item.Status,
                            DateCreated = item.DateCreated.ToString(),
                            DateModified = item.DateModified.ToString(),
                        };
                        inquirysRequest.Add(res);
                    }
                    inquirys.Items.AddRange(inquirysRequest);
                    return await Task.FromResult(inquirys);
                }
                else
                {
                    // An empty result is flagged with code 204 and IsOk false, so both an empty
                    // list and a real error arrive through Error.
                    inquirys.Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado",
                        Code = Convert.ToInt32(HttpStatusCode.NoContent),
                        IsOk = false
                    };
                    return await Task.FromResult(inquirys);
                }
            }
            catch (Exception ex)
            {
                inquirys.Error = new ErrorModel()
                {
                    Message = $"{ex.Message} {ex.InnerException?.Message}",
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false
                };
                return await Task.FromResult(inquirys);
            }
        }

        /// <summary>
        /// Elimina la consulta seleccionada.
        /// </summary>
        [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
        public override async Task<InquiryResponse> DeleteInquiry(InquiryLookupModel request, ServerCallContext context)
        {
            try
            {
                // As in the other lookups, a malformed id throws here and is answered with 500.
                var ifExists = await _db.Inquirys.Where(x => x.InquiryId == Guid.Parse(request.InquiryId)).FirstOrDefaultAsync();

                if (ifExists == null)
                    return await Task.FromResult(new InquiryResponse
                    {
                        IsOk = false,
                        Error = new ErrorModel
                        {
                            Message = "Registro no encontrado. Id de solicitud inválido.",
                            Code = Convert.ToInt32(HttpStatusCode.NotFound),
                            IsOk = false
                        }
                    });

                // The row is removed from the table, not flagged, so it cannot be read back
                // afterwards.
                _db.Inquirys.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new InquiryResponse
                {
                    IsOk = true,
                    Response = $"Registro eliminado con éxito."
                });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new InquiryResponse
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

        #endregion
    }


}
