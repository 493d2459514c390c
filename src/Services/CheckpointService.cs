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
    private readonly AppDbContext _db;
    private readonly AuthConfig _authConfig;

    public CheckpointService(AppDbContext db, AuthConfig authConfig)
    {
        _db = db;
        _authConfig = authConfig;
    }

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointResponse> InsertCheckpoint(CheckpointRequest request, ServerCallContext context)
    {
        try
        {
            var ifExists = await _db.Checkpoints
                .FirstOrDefaultAsync(x => x.Title == request.Title + " 1" && x.ResidenceId.ToString() == request.ResidenceId);
            if (ifExists == null)
            {
                if (request.CheckpointCont != "0")
                {
                    for (int i = 1; i <= int.Parse(request.CheckpointCont); i++)
                    {
                        Residence residence = new Residence();
                        if (request.ResidenceId != null)
                        {
                            residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
                        }

                        Checkpoint Checkpoint = new Checkpoint()
                        {
                            CheckpointId = Guid.NewGuid(),
                            Title = request.Title + " " + i.ToString(),
                            Description = request.Description,
                            Status = request.Status,
                            File = request.File.ToByteArray(),
                            Residence = residence,
                            DateCreated = DateTime.Now
                        };
                        _db.Checkpoints.Add(Checkpoint);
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

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<CheckpointResponse> UpdateCheckpoint(CheckpointRequest request, ServerCallContext context)
    {
        try
        {
            var ifExists = await _db.Checkpoints
                .FirstOrDefaultAsync(x => x.CheckpointId == Guid.Parse(request.CheckpointId));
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

                if (request.Status != default)
                    ifExists.Status = request.Status;
                else
                    ifExists.Status = ifExists.Status;

                if (request.File.Count() != 0)
                    ifExists.File = request.File.ToByteArray();
                else
                    ifExists.File = ifExists.File;

                ifExists.DateModified = DateTime.Now;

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

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointResponse> CheckpointVisit(CheckpointVisitRequest request, ServerCallContext context)
    {
        context.EnsureSelfOrStaff(request.UserId);
        try
        {
            var ifExists = await _db.Checkpoints
                .Where(x => x.CheckpointId == Guid.Parse(request.CheckpointId)).FirstOrDefaultAsync();
            if (ifExists != null)
            {
                Residence residence = new Residence();
                if (request.ResidenceId != null)
                {
                    residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
                }

                GuardCheckpoint Checkpoint = new GuardCheckpoint()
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
                if (request.Proof2.Count() != 0)
                {
                    Checkpoint.Proof2 = request.Proof2.ToByteArray();
                };
                if (request.Proof3.Count() != 0)
                {
                    Checkpoint.Proof3 = request.Proof3.ToByteArray();
                };
                if (request.Proof4.Count() != 0)
                {
                    Checkpoint.Proof4 = request.Proof4.ToByteArray();
                };
                _db.GuardCheckpoints.Add(Checkpoint);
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

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointVisitRequest> GetVisiteCheckpointById(CheckpointRequest request, ServerCallContext context)
    {
        try
        {
            var Checkpoint = new CheckpointVisitRequest();

            var ifExists = await _db.GuardCheckpoints
                .Where(i => i.GuardCheckpointId == Guid.Parse(request.CheckpointId)).FirstOrDefaultAsync();
            if (ifExists != null)
            {

                Checkpoint.CheckpointId = ifExists.CheckpointId.ToString();
                Checkpoint.Proof = ByteString.CopyFrom(ifExists.Proof ?? Array.Empty<byte>());
                Checkpoint.CheckDate = ifExists.CheckDate.ToString();

                return await Task.FromResult(Checkpoint);
            }
            else
            {
                Checkpoint.Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = 404, IsOk = false };
                return await Task.FromResult(Checkpoint);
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

    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,SecurityGuard")]
    public override async Task<CheckpointRequest> GetCheckpointById(CheckpointLookupModel request, ServerCallContext context)
    {
        try
        {
            var Checkpoint = new CheckpointRequest();

            var ifExists = await _db.Checkpoints.Include(u => u.Residence)
                .Where(i => i.CheckpointId == Guid.Parse(request.CheckpointId)).FirstOrDefaultAsync();
            if (ifExists != null)
            {
                
                Checkpoint.CheckpointId = ifExists.CheckpointId.ToString();
                Checkpoint.Title = ifExists.Title;
                Checkpoint.Description = ifExists.Description;
                Checkpoint.Status = ifExists.Status;
                if (ifExists.Residence != null)
                {
                    var res = new ResidenceRequest
                    {
                        ResidenceId = ifExists.Residence.ResidenceId.ToString(),
                        ResidenceName = ifExists.Residence.ResidenceName ?? ""
                    };

                    Checkpoint.Residence = res;
                }
                else
                {
                    Checkpoint.Residence = null;
                }

                return await Task.FromResult(Checkpoint);
            }
            else
            {
                Checkpoint.Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = 404, IsOk = false };
                return await Task.FromResult(Checkpoint);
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
            var CheckpointsList = new List<CheckpointRequest>();
            Residence residence = new Residence();
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
            }
            var Checkpoints = await _db.Checkpoints.Include(u => u.Residence)
                .Where(x => x.Residence == residence).ToListAsync();
            if (Checkpoints.Count != 0)
            {
                
                foreach (var cus in Checkpoints)
                {
                    var CheckpointRequest = new CheckpointRequest()
                    {
                        CheckpointId = cus.CheckpointId.ToString(),
                        Title = cus.Title,
                        File = ByteString.CopyFrom(cus.File ?? Array.Empty<byte>()),
                        Description = cus.Description,
                        Status = cus.Status
                    };
                    if (cus.Residence != null)
                    {
                        var res = new ResidenceRequest
                        {
                            ResidenceId = cus.Residence.ResidenceId.ToString(),
                            ResidenceName = cus.Residence.ResidenceName ?? ""
                        };

                        CheckpointRequest.Residence = res;
                    }
                    else
                    {
                        CheckpointRequest.Residence = null;
                    }

                    CheckpointsList.Add(CheckpointRequest);
                }

                obj.Items.AddRange(CheckpointsList);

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
            var CheckpointsList = new List<CheckpointVisitRequest>();
            DateTime FromDate = DateTime.Parse(request.DateCreated);
            DateTime ToDate = DateTime.Parse(request.DateModified);
            Residence residence = new Residence();
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
            }
            if (residence != null)
            {
                var Checkpoints = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= FromDate.Date && x.CheckDate.Date <= ToDate.Date).OrderByDescending(i => i.CheckDate).ToListAsync();
                if (request.UserId != Guid.Empty.ToString())
                {
                    Checkpoints = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= FromDate.Date && x.CheckDate.Date <= ToDate.Date && x.UserId == Guid.Parse(request.UserId)).OrderByDescending(i => i.CheckDate).ToListAsync();
                }
                if (request.CheckpointId != Guid.Empty.ToString())
                {
                    Checkpoints = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= FromDate.Date && x.CheckDate.Date <= ToDate.Date && x.CheckpointId == Guid.Parse(request.CheckpointId)).OrderByDescending(i => i.CheckDate).ToListAsync();
                }
                if (request.CheckpointId != Guid.Empty.ToString() && request.UserId != Guid.Empty.ToString())
                {
                    Checkpoints = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId && x.CheckDate.Date >= FromDate.Date && x.CheckDate.Date <= ToDate.Date && x.UserId == Guid.Parse(request.UserId) && x.CheckpointId == Guid.Parse(request.CheckpointId)).OrderByDescending(i => i.CheckDate).ToListAsync();
                }

                foreach (var ser in Checkpoints)
                {

                    var VCheckpoint = await _db.Checkpoints
                    .Where(x => x.CheckpointId == ser.CheckpointId).SingleOrDefaultAsync();

                    if (VCheckpoint != null)
                    {
                        var VUser = await _db.Users
                            .Where(x => x.UserId == ser.UserId).SingleOrDefaultAsync();

                        var CheckpointRequest = new CheckpointVisitRequest()
                        {
                            CheckpointId = VCheckpoint.Title,
                            UserId = VUser?.FirstName + " " + VUser?.LastName,
                            CheckDate = ser.CheckDate.ToString(),
                            Proof = ByteString.CopyFrom(ser.Proof ?? Array.Empty<byte>()),
                            Status = ser.Status,
                            VisiteCheckpointId = ser.GuardCheckpointId.ToString(),
                            Location = ser.Location ?? ""
                        };
                        if (ser.Proof2 != null)
                        {
                            CheckpointRequest.Proof2 = ByteString.CopyFrom(ser.Proof2);
                        }
                        if (ser.Proof3 != null)
                        {
                            CheckpointRequest.Proof3 = ByteString.CopyFrom(ser.Proof3);
                        }
                        if (ser.Proof4 != null)
                        {
                            CheckpointRequest.Proof4 = ByteString.CopyFrom(ser.Proof4);
                        }
                        CheckpointsList.Add(CheckpointRequest);
                    }
                }

                obj.Items.AddRange(CheckpointsList);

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
    public override async Task<VisiteCheckpointsList> GetAllVisiteCheckpoints(ResCheckpointLookupModel request, ServerCallContext context)
    {
        VisiteCheckpointsList obj = new VisiteCheckpointsList();
        try
        {
            var CheckpointsList = new List<CheckpointVisitRequest>();
            Residence residence = new Residence();
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(new Guid(request.ResidenceId));
            }
            if (residence != null)
            {
                var Checkpoints = await _db.GuardCheckpoints.Where(x => x.ResidenceId == residence.ResidenceId).OrderByDescending(i => i.CheckDate).ToListAsync();
                foreach (var ser in Checkpoints)
                {
                    
                    var VCheckpoint = await _db.Checkpoints
                    .Where(x => x.CheckpointId == ser.CheckpointId).SingleOrDefaultAsync();

                    if (VCheckpoint != null)
                    {
                        var VUser = await _db.Users
                            .Where(x => x.UserId == ser.UserId).SingleOrDefaultAsync();

                        var CheckpointRequest = new CheckpointVisitRequest()
                        {
                            CheckpointId = VCheckpoint.Title,
                            UserId = VUser?.FirstName + " " + VUser?.LastName,
                            CheckDate = ser.CheckDate.ToString(),
                            Proof = ByteString.CopyFrom(ser.Proof ?? Array.Empty<byte>()),
                            Status = ser.Status,
                            VisiteCheckpointId = ser.GuardCheckpointId.ToString()
                        };
                        CheckpointsList.Add(CheckpointRequest);
                    }
                }

                obj.Items.AddRange(CheckpointsList);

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
            var ifExists = await _db.Checkpoints
                .FirstOrDefaultAsync(x => x.CheckpointId == Guid.Parse(request.CheckpointId));
            if (ifExists != null)
            {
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
