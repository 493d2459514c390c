using System.Security.Claims;
using Grpc.Core;

namespace SOLRITRA.GrpcService.Extensions
{
    /// <summary>The signed-in caller of an RPC, as its access token names it.</summary>
    public static class CallerExtensions
    {
        private static readonly string[] StaffRoles = ["SuperAdministrator", "Administrator", "ManagementAdmin"];

        /// <summary>The caller's user id (the token's subject), or null for an anonymous call.</summary>
        public static string CallerId(this ServerCallContext context) =>
            context.GetHttpContext().User.FindFirstValue(ClaimTypes.NameIdentifier);

        /// <summary>True when the caller holds SuperAdministrator, Administrator or ManagementAdmin.</summary>
        public static bool CallerIsStaff(this ServerCallContext context) =>
            StaffRoles.Any(context.GetHttpContext().User.IsInRole);

        /// <summary>Refuses (PermissionDenied) a caller who is neither the user named nor staff.</summary>
        public static void EnsureSelfOrStaff(this ServerCallContext context, string userId)
        {
            if (!context.CallerIsStaff() && !string.Equals(context.CallerId(), userId, StringComparison.OrdinalIgnoreCase))
                throw new RpcException(new Status(StatusCode.PermissionDenied, "Acceso denegado"));
        }
    }
}
