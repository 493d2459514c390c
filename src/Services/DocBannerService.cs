/*
 * Exposes gRPC operations that create, update, read and delete document banners and their file
 * attachments, stored through an Entity Framework context. Each call parses Guid identifiers from
 * request strings, queries or changes the DocBanners and DocBannerDocs sets, and maps entities to
 * and from protobuf messages. Attachments link to a banner through its navigation, so updates and
 * deletes clear attachment rows before the banner's attachments are rewritten or the banner is
 * removed. Failures never surface as gRPC status errors: every method catches exceptions and
 * returns a normal reply whose Error carries an HTTP-style code such as 404 or 500.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using SOLRITRA.GrpcService.Context;
using System.Net;
using System.Security.Claims;
using Grpc.Core;

namespace SOLRITRA.GrpcService.Services;

/// <summary>
/// Each override implements one RPC declared by the generated RpcDocBanner.RpcDocBannerBase.
/// </summary>
public class DocBannerService : RpcDocBanner.RpcDocBannerBase
{
    /// <summary>
    /// One context serves every call on this instance; each write step commits with its own
    /// SaveChangesAsync rather than in one batch.
    /// </summary>
    private readonly AppDbContext _db;
    private readonly AuthConfig _authConfig;

    public DocBannerService(AppDbContext db, AuthConfig authConfig)
    {
        _db = db;
        _authConfig = authConfig;
    }

    /// <summary>
    /// Writes are limited to the three administrative roles; a caller holding any one of the listed
    /// roles is admitted.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<DocBannerResponse> InsertDocBanner(DocBannerRequest request, ServerCallContext context)
    {
        try
        {
            // A Residence is looked up only when an id is supplied; FindAsync yields null for an
            // unknown id, and an unparsable id makes Guid.Parse throw into the 500 branch.
            Residence residence = new();
            if (request.ResidenceId != null)
                residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

            // Id and creation time are set on the server, not taken from the request; DateTime.Now
            // is local server time.
            var data = new DocBanner
            {
                DocBannerId = Guid.NewGuid(),
                Residence = residence,
                Title = request.Title,
                Description = request.Description,
                DocBannerType = request.DocBannerType,
                DateCreated = DateTime.Now
            };

            _db.DocBanners.Add(data);
            // The banner is committed before any attachment, so if a later attachment save fails,
            // the banner and attachments already saved stay stored while the caller receives an
            // error reply.
            await _db.SaveChangesAsync();

            #region Insert Doc Banner Docs

            if (request.DocBannerDocs.Count > 0)
            {
                foreach (var item in request.DocBannerDocs)
                {
                    // Each attachment copies the protobuf bytes into a new array and is linked to
                    // the banner through the navigation rather than by id.
                    var dataDoc = new DocBannerDocs
                    {
                        DocBannerDocsId = Guid.NewGuid(),
                        File = item.File.ToArray(),
                        FileName = item.FileName,
                        FileType = item.FileType,
                        DocBanner = data
                    };
                    _db.DocBannerDocs.Add(dataDoc);
                    await _db.SaveChangesAsync();
                }
            }

            #endregion


            // The success text embeds the DocBannerType enum as ToString renders it.
            return await Task.FromResult(new DocBannerResponse { IsOk = true, Response = $"{request.DocBannerType} creado con éxito." });
        }
        catch (Exception e)
        {
            // Joins the outer and inner exception messages; with no inner exception the message
            // ends in a trailing space. The code is 500.
            return await Task.FromResult(new DocBannerResponse
            {
                IsOk = false,
                Error = new()
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                }
            });
        }
    }

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<DocBannerResponse> UpdateDocBanner(DocBannerRequest request, ServerCallContext context)
    {
        try
        {
            // Guid.Parse runs inside the query expression, so an unparsable id throws and ends in
            // the 500 branch rather than the 404 one.
            var ifExists = await _db.DocBanners.FirstOrDefaultAsync(x => x.DocBannerId == Guid.Parse(request.DocBannerId));
            if (ifExists != null)
            {
                // Partial update: an empty Title or Description keeps the stored value, so neither
                // can be cleared through this call. For example, Title "" with Description "New"
                // changes only Description.
                ifExists.Title = !string.IsNullOrEmpty(request.Title) ? request.Title : ifExists.Title;
                ifExists.Description = !string.IsNullOrEmpty(request.Description) ? request.Description : ifExists.Description;
                // Undefined means no change for the type, so a banner can never be switched to
                // Undefined here.
                ifExists.DocBannerType = request.DocBannerType != DocBannerType.Undefined ? request.DocBannerType : ifExists.DocBannerType;
                ifExists.DateModified = DateTime.Now;

                _db.DocBanners.Update(ifExists);
                await _db.SaveChangesAsync();

                #region Insert Doc Banner Docs

                // Attachments are replaced wholesale only when the request carries at least one;
                // an empty list leaves existing attachments untouched. For example, sending two
                // files for a banner that has three deletes all three and stores the two.
                if (request.DocBannerDocs.Count() > 0)
                {
                    // Old rows are matched by navigation equality with the tracked banner, then
                    // removed and committed before the new ones are added.
                    var docBannerDocs = await _db.DocBannerDocs.Where(x => x.DocBanner == ifExists).ToListAsync();
                    if (docBannerDocs != null)
                    {
                        _db.DocBannerDocs.RemoveRange(docBannerDocs);
                        await _db.SaveChangesAsync();
                    }

                    foreach (var item in request.DocBannerDocs)
                    {
                        var dataDoc = new DocBannerDocs
                        {
                            DocBannerDocsId = Guid.NewGuid(),
                            File = item.File.ToArray(),
                            FileName = item.FileName,
                            FileType = item.FileType,
                            DocBanner = ifExists
                        };
                        _db.DocBannerDocs.Add(dataDoc);
                        await _db.SaveChangesAsync();
                    }
                }

                #endregion

                return await Task.FromResult(new DocBannerResponse { IsOk = true, Response = $"{request.DocBannerType} actualizado con éxito." });
            }
            else
            {
                // An unknown id yields IsOk false with code 404.
                return await Task.FromResult(new DocBannerResponse
                {
                    IsOk = false,
                    Error = new()
                    {
                        Message = "Error actualizando.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false,
                    }
                });
            }
        }
        catch (Exception e)
        {
            return await Task.FromResult(new DocBannerResponse
            {
                IsOk = false,
                Error = new()
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                }
            });
        }
    }

    /// <summary>
    /// Returns the banner in the request message shape; on not-found or failure only Error is set
    /// and the other fields stay at their defaults.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<DocBannerRequest> GetDocBannerById(DocBannerLookupModel request, ServerCallContext context)
    {
        try
        {
            // As in the update, an unparsable id throws and is reported as 500.
            var ifExists = await _db.DocBanners.FirstOrDefaultAsync(i => i.DocBannerId == Guid.Parse(request.DocBannerId));
            if (ifExists != null)
            {
                var docBanner = new DocBannerRequest
                {
                    DocBannerId = ifExists.DocBannerId.ToString(),
                    Title = ifExists.Title,
                    Description = ifExists.Description,
                    DocBannerType = ifExists.DocBannerType
                };

                // Attachments are mapped only when the navigation is populated; otherwise the
                // reply's DocBannerDocs stays empty.
                if (ifExists.DocBannerDocs != null)
                {
                    var docBannerDocs = new List<DocBannerDocsModel>();
                    foreach (var item in ifExists.DocBannerDocs)
                    {
                        // ByteString.CopyFrom copies the stored bytes into an immutable protobuf
                        // buffer.
                        var documentRow = new DocBannerDocsModel
                        {
                            DocBannerDocsId = item.DocBannerDocsId.ToString(),
                            File = Google.Protobuf.ByteString.CopyFrom(item?.File),
                            FileName = item?.FileName,
                            FileType = item?.FileType
                        };

                        docBannerDocs.Add(documentRow);
                    }

                    // Adds the whole list to the repeated field in one call.
                    docBanner.DocBannerDocs.Add(docBannerDocs);
                }

                return await Task.FromResult(docBanner);
            }
            return await Task.FromResult(
                new DocBannerRequest
                {
                    Error = new()
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = Convert.ToInt32(HttpStatusCode.NotFound),
                        IsOk = false,
                    }
                });
        }
        catch (Exception e)
        {
            return await Task.FromResult(
                new DocBannerRequest
                {
                    Error = new()
                    {
                        Message = e.Message + " " + e.InnerException?.Message,
                        Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                        IsOk = false,
                    }
                });
        }
    }

    /// <summary>
    /// Reads admit a wider set of roles than writes, including User, Technician and SecurityGuard.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User,Technician,SecurityGuard")]
    public override async Task<DocBannerDocsModel> GetDocBannerDocById(DocBannerDocLookupModel request, ServerCallContext context)
    {
        try
        {
            // Fetches one attachment directly by its own id, independent of its banner.
            var ifExists = await _db.DocBannerDocs
                .Where(i => i.DocBannerDocsId == Guid.Parse(request.DocBannerDocId))
                .FirstOrDefaultAsync();
            if (ifExists != null)
            {
                var docBannerDoc = new DocBannerDocsModel
                {
                    DocBannerDocsId = ifExists.DocBannerDocsId.ToString(),
                    File = Google.Protobuf.ByteString.CopyFrom(ifExists?.File),
                    FileName = ifExists?.FileName,
                    FileType = ifExists?.FileType
                };

                return await Task.FromResult(docBannerDoc);
            }
            return await Task.FromResult(new DocBannerDocsModel
            {
                Error = new()
                {
                    Message = "Registro no encontrado. Id de solicitud inválido.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false,
                }
            });
        }
        catch (Exception e)
        {
            return await Task.FromResult(new DocBannerDocsModel
            {
                Error = new()
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                }
            });
        }
    }

    /// <summary>
    /// Lists every banner tied to one residence, mapping attachments the same way GetDocBannerById
    /// does.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User,Technician,SecurityGuard")]
    public override async Task<DocBannersList> GetAllDocBanners(ResDocBannerLookupModel request, ServerCallContext context)
    {
        // Created outside the try so the catch can attach an Error to the same reply object.
        var docBanners = new DocBannersList();

        try
        {
            var docs = new List<DocBannerRequest>();

            Residence residence = new();
            if (request.ResidenceId != null)
                residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));

            // Matches banners whose Residence navigation equals the entity chosen above.
            var resultDocBanners = await _db.DocBanners
                .Where(x => x.Residence == residence)
                .ToListAsync();
            if (resultDocBanners.Count > 0)
            {
                foreach (var docBanner in resultDocBanners)
                {
                    var doc = new DocBannerRequest
                    {
                        DocBannerId = docBanner.DocBannerId.ToString(),
                        Title = docBanner.Title,
                        Description = docBanner.Description,
                        DocBannerType = docBanner.DocBannerType
                    };

                    if (docBanner.DocBannerDocs != null)
                    {
                        var docBannerDocs = new List<DocBannerDocsModel>();
                        foreach (var item in docBanner.DocBannerDocs)
                        {
                            var documentRow = new DocBannerDocsModel
                            {
                                DocBannerDocsId = item.DocBannerDocsId.ToString(),
                                File = Google.Protobuf.ByteString.CopyFrom(item?.File),
                                FileName = item?.FileName,
                                FileType = item?.FileType
                            };

                            docBannerDocs.Add(documentRow);
                        }

                        doc.DocBannerDocs.Add(docBannerDocs);
                    }
                    docs.Add(doc);
                }

                docBanners.Items.AddRange(docs);

                return await Task.FromResult(docBanners);
            }
            else
            {
                // When nothing matches, the reply has empty Items and code 204 in Error, so
                // callers must check Error rather than treat the reply as a plain empty list.
                docBanners.Error = new()
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false,
                };
                return await Task.FromResult(docBanners);
            }
        }
        catch (Exception e)
        {
            // Any exception, including a bad ResidenceId, is reported as 500 on the same list
            // object.
            docBanners.Error = new()
            {
                Message = e.Message + " " + e.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false,
            };
            return await Task.FromResult(docBanners);
        }
    }

    /// <summary>
    /// Deletes a banner together with all of its attachments.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<DocBannerResponse> DeleteDocBanner(DocBannerLookupModel request, ServerCallContext context)
    {
        try
        {
            var ifExists = await _db.DocBanners.FirstOrDefaultAsync(x => x.DocBannerId == Guid.Parse(request.DocBannerId));
            if (ifExists != null)
            {
                // Attachments are removed and committed first, so no attachment row still
                // references the banner when it is deleted next.
                var docBannerDocs = await _db.DocBannerDocs.Where(x => x.DocBanner == ifExists).ToListAsync();
                if (docBannerDocs != null)
                {
                    _db.DocBannerDocs.RemoveRange(docBannerDocs);
                    await _db.SaveChangesAsync();
                }

                _db.DocBanners.Remove(ifExists);
                await _db.SaveChangesAsync();

                return await Task.FromResult(new DocBannerResponse { IsOk = true, Response = "Registro eliminado con éxito." });
            }
            else
            {
                // An unknown id yields IsOk false with code 404 and nothing is deleted.
                return await Task.FromResult(new DocBannerResponse { IsOk = false, Error = new()
                {
                    Message = "Registro no encontrado. Id de solicitud inválido.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false,
                }
            });
            }
        }
        catch (Exception e)
        {
            return await Task.FromResult(new DocBannerResponse
            {
                IsOk = false,
                Error = new()
                {
                    Message = e.Message + " " + e.InnerException?.Message,
                    Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                    IsOk = false,
                }
            });
        }
    }
}
