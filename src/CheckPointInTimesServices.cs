using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using RezMobApp;
using SOLRITRA.GrpcService.Common;
using SOLRITRA.GrpcService.Data;
using SOLRITRA.GrpcService.Model;
using SOLRITRA.GrpcService.PushNotifications;
using SOLRITRA.GrpcService.UserAction.Permission;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SOLRITRA.GrpcService
{
    [Authorize(AuthenticationSchemes = GrpcAuthorization.AuthScheme)]
    [UsageController(ControllerIndex.CheckPointInTimesController, ControllerName.CheckPointInTimesController)]
    public class CheckPointInTimesServices :
        AddGrpcService<CheckpointVisitRequest, CheckPointInTime>, ICheckPointInTime
    {
        public CheckPointInTimesServices(
            AppDBContext Context,
            IConfiguration config) : base(Context, config)
        {

        }

        [AllowAnonymous]
        public async Task<Empty> SetCheckpointVisits(VisiteCheckpointsList request,
            ServerCallContext context)
        {
            var res = new Empty();

            if (request == null || request.Items == null || request.Items.Count <= 0)
                return res;

            var groupedRequests = request.Items.GroupBy(x => new { x.ResidenceId, x.AppReceiveNotificationGroupHistoryGuid }).ToList();

            foreach (var groupedRequest in groupedRequests)
            {
                var residenceGuidId = CheckTools.StringIntoGuid(groupedRequest.Key.ResidenceId);

                if (groupedRequest.Key.ResidenceId == null)
                {
                    base.AddLogData(
                        logCategory: LogCategory.CheckPointInTimes,
                        message: IsRemove == true ? "ثبت خروج با محل سکونت تکراری" : "ثبت ورود با محل سکونت تکراری",
                        itemId: groupedRequest.Key.ResidenceId,
                        title: ControllerCallTitle.CheckpointVisit,
                        actionUrl: string.Format("{0}?residenceId={1}",
                        ControllerCallUrl.SetCheckpointVisits, groupedRequest.Key.ResidenceId),
                        actionId: (int)LogIndex.Update,
                        requestDetail: JsonHelper.Serialize(groupedRequest));
                }
                else
                {


                    var groupedRequestList = groupedRequest.OrderBy(x => x.CreateDate).ToList();
                    var checkpointPermission = await getCheckpointPermission(residenceGuidId);

                    if (checkpointPermission == null || checkpointPermission.CheckpointId == null)
                        continue;

                    var checkpointVisits = await base.DbSet.Where(x => x.ResidenceId == residenceGuidId &&
                        x.CheckpointId == checkpointPermission.CheckpointId).OrderByDescending(x => x.CreateDate).ToListAsync();

                    if (checkpointVisits == null || checkpointVisits.Count <= 0)
                    {
                        if (IsRemove == true)
                            continue;

                        var adapter = mapperFactory.GetUnProjectedAdapter<CheckpointVisitRequest, CheckPointInTime>();
                        var firstCheckpointVisit = adapter.AdaptToTAdapter(groupedRequestList.First());
                        firstCheckpointVisit.CheckpointTitle = checkpointPermission.Checkpoint != null ? checkpointPermission.Checkpoint.Title : "";
                        firstCheckpointVisit.ResidenceUnitTitle = checkpointPermission.ResidenceUnit != null ? checkpointPermission.ResidenceUnit.Title : "";
                        firstCheckpointVisit.ResidenceNumber = checkpointPermission.Residence != null ? checkpointPermission.Residence.ResidenceNumber : "";
                        firstCheckpointVisit.PersonName = checkpointPermission.Person != null ? checkpointPermission.Person.Name : "";
                        firstCheckpointVisit.PersonFamily = checkpointPermission.Person != null ? checkpointPermission.Person.Family : "";
                        firstCheckpointVisit.PersonFullName = checkpointPermission.Person != null ? checkpointPermission.Person.PersonNameFamily : "";
                        firstCheckpointVisit.PersonCode = checkpointPermission.Person != null ? checkpointPermission.Person.PersonelCode : "";
                        firstCheckpointVisit.CreateDate = CheckTools.StringEnToDate(groupedRequestList.First().CreateDate);
                        firstCheckpointVisit.MarkType = (int)CheckpointVisitMarkType.Manual;
                        firstCheckpointVisit.AppReceiveNotificationGroupHistoryGuid = CheckTools.StringIntoGuid(groupedRequestList.First().AppReceiveNotificationGroupHistoryGuid);
                        Db.CheckPointInTimes.Add(firstCheckpointVisit);

                        if (groupedRequestList.Count > 1)
                        {
                            addCheckpointVisits(groupedRequest.Key.ResidenceId, groupedRequestList.Skip(1).ToList(),
                                isCron: false, residencePersonRole: checkpointPermission.ResidencePersonRole,
                                checkpointPermission: checkpointPermission);
                        }
                    }
                    else if (checkpointVisits.Count == 1)
                    {
                        addCheckpointVisits(groupedRequest.Key.ResidenceId, groupedRequestList, isCron: false,
                            residencePersonRole: checkpointPermission.ResidencePersonRole,
                            checkpointPermission: checkpointPermission);
                    }
                    else
                    {
                        base.AddLogData(
                        logCategory: LogCategory.CheckPointInTimes,
                        message: IsRemove == true ? "خروج تکراری از طریق ریکوست" : "ورد تکراری از طریق ریکوست",
                        itemGuid: residenceGuidId,
                        title: ControllerCallTitle.CheckpointVisit,
                        actionUrl: string.Format("{0}?residenceId={1}",
                        ControllerCallUrl.SetCheckpointVisits, groupedRequest.Key.ResidenceId),
                        actionId: (int)LogIndex.Update,
                        requestDetail: JsonHelper.Serialize(groupedRequest));
                    }
                }
            }

            await save();

            return res;
        }


        [ActionLog(LogCategory.CheckPointInTimes, "نمایش لیست", ControllerCallTitle.Visit,
            ControllerCallUrl.GetVisitList, (int)LogIndex.Get)]
        [LogActionEmptyRequest]
        [LogActionEmptyResponse]
        [PagingErrorExceptionResponse]
        [Permission(PermissionTools.Action.View, PermissionAccessType.Web)]
        [AllowAnonymous]
        public override Task<PaginatedList<CheckPointInTime>> GetList(Empty request,
            ServerCallContext context)
        {
            return base.GetList(request, context);
        }
    }
}
