using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.DataAcess;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility;

namespace SOLRITRA.GrpcService.Services
{
  [Authorize]
  public class InquiryService : RpcInquiry.RpcInquiryBase
  {
        public override async Task<InquiryResponse> InsertInquiry(InquiryRequest request, ServerCallContext context)
        {
            using (var ctx = new DbContextCs())
            {
                var user = ctx.Users.Where(x => x.UserId == new Guid(request.Inquiry.AssignedTo)).FirstOrDefault();
                var inquiry = new SOLRITRA.DataAcess.Entities.Inquiry
                {
                    InquiryId = Guid.NewGuid(),
                    Name = request.Inquiry.Name,
                    Status = "Progress",
                    Email = request.Inquiry.Email,
                    Phone = request.Inquiry.Phone,
                    UpdatedDate = DateTime.Now,
                    LastActivityDateTime = DateTime.Now,
                    CreatedDate = DateTime.Now,
                    NextActivityDateTime = DateTime.Now,
                    Message = request.Inquiry.Message,
                    Level = request.Inquiry.Level,
                    AssignedTo = user
                };
                inquiry.Status = "Progress";
                ctx.Inquiry.Add(inquiry);
                ctx.SaveChanges();
                var device = ctx.Devices.Where(x => x.UserId == new Guid(request.Inquiry.AssignedTo)).FirstOrDefault();
                if (device != null)
                {
                    new SendNotification().HitNotification(device.FcmToken, "Assigned A New Inquiry" + inquiry.Name, "Kindly Review A New Inquiry Assigned To You.");

                }
                return await Task.FromResult(new InquiryResponse
                {
                    Success = true
                });
            }
        }
        public override async Task<InquiryResponse> UpdateInquiry(InquiryRequest request, ServerCallContext context)
        {
            using (var ctx = new DbContextCs())
            {

                var inquriy = ctx.Inquiry.Where(x => x.InquiryId == new Guid(request.Inquiry.InquiryId)).Include(x => x.AssignedTo).FirstOrDefault();
                inquriy.Name = request.Inquiry.Name;
                inquriy.Status = request.Inquiry.Status;
                inquriy.Email = request.Inquiry.Email;
                inquriy.Phone = request.Inquiry.Phone;
                inquriy.Level = request.Inquiry.Level;
                inquriy.Message = request.Inquiry.Message;
                inquriy.UpdatedDate = DateTime.Now;
                if (inquriy.AssignedTo?.UserId != new Guid(request.Inquiry.AssignedTo))
                {
                    var user = ctx.Users.Where(x => x.UserId == new Guid(request.Inquiry.AssignedTo)).FirstOrDefault();
                    inquriy.AssignedTo = user;
                    ctx.Inquiry.Update(inquriy);
                    ctx.SaveChanges();
                    var device = ctx.Devices.Where(x => x.UserId == new Guid(request.Inquiry.AssignedTo)).FirstOrDefault();
                    if (device != null)
                    {
                        new SendNotification().HitNotification(device.FcmToken, "Assigned A New Inquiry" + request.Inquiry.Name, "Kindly Review A New Inquiry Assigned To You.");

                    }
                }
                ctx.Inquiry.Update(inquriy);
                ctx.SaveChanges();
                ctx.SaveChanges();



                return await Task.FromResult(new InquiryResponse
                {
                    Success = true
                });
            }
        }
        public override async Task<InquiryResponse> DeleteInquiry(InquiryLookupModel request, ServerCallContext context)
        {
            using (var ctx = new DbContextCs())
            {
                var inquiry = ctx.Inquiry.Where(x => x.InquiryId == new Guid(request.InquiryId)).FirstOrDefault();


                ctx.Inquiry.Remove(inquiry);
                ctx.SaveChanges();

                return await Task.FromResult(new InquiryResponse
                {
                    Success = true
                });
            }
        }

        public override async Task<InquiryRequest> GetInquiryById(InquiryLookupModel request, ServerCallContext context)
        {
            using (var ctx = new DbContextCs())
            {
                var inquiry = ctx.Inquiry.Where(x => x.InquiryId == new Guid(request.InquiryId))
                   .Include(x => x.AssignedTo)
                   .Include(x=>x.InquiryMessages)
                   .OrderByDescending(x => x.CreatedDate).FirstOrDefault();

                return await Task.FromResult(new InquiryRequest
                {
                    Inquiry = new SOLRITRAInquiry
                    {
                        InquiryId = inquiry.InquiryId.ToString(),
                        Name = inquiry.Name,
                        Email = inquiry.Email,
                        Phone = inquiry.Phone,
                        Level = inquiry.Level,
                        Message = inquiry.Message,
                        CreatedDate = inquiry.CreatedDate.ToString(),
                        UpdatedDate = inquiry.UpdatedDate.ToString(),
                        NextActivityDateTime = inquiry.NextActivityDateTime.ToString(),
                        LastActivityDateTime = inquiry.LastActivityDateTime.ToString(),
                        Status = inquiry.Status,
                        AssignedTo = inquiry.AssignedTo.UserId.ToString()
                    }
                });
            }
        }

        public override async Task<InquirysList> GetAllInquirys(ResInquiryLookupModel request, ServerCallContext context)
        {

            using (var ctx = new DbContextCs())
            {

                var Inquirys = ctx.Inquiry.Where(x => x.AssignedTo.UserId == new Guid(request.ResidenceId))
                     .AsNoTracking()
                    .OrderByDescending(x => x.CreatedDate)
                    .ToList().Select(x => new SOLRITRAInquiry
                    {
                        InquiryId = x.InquiryId.ToString(),
                        Name = x.Name,
                        Email = x.Email,
                        Phone = x.Phone,
                        Level = x.Level,
                        Message = x.Message,
                        CreatedDate = x.CreatedDate.ToString(),
                        UpdatedDate = x.UpdatedDate.ToString(),
                        NextActivityDateTime = x.NextActivityDateTime.ToString(),
                        LastActivityDateTime = x.LastActivityDateTime.ToString(),
                        AssignedTo = x.AssignedTo.UserId.ToString(),
                        Status = x.Status
                    });

                return await Task.FromResult(new InquirysList()
                {
                    Items = { Inquirys.Select(x => new InquiryRequest { Inquiry = x }) }
                }); ;
            }
        }
    }
}
