/*
 * Gives the three staff role names as compile-time constants; CallerExtensions.StaffRoles repeats
 * the same strings, so a rename must change both places.
 */
namespace SOLRITRA.Utility.Extensions
{
    /// <summary>Role names of the [Authorize(Roles = ...)] attributes, as constants.</summary>
    public static class StaticAccountRole
    {
        public static class AccountRoleList
        {
            public const string SuperAdmin = "SuperAdministrator";
            public const string Admin = "Administrator";
            public const string ManagementAdmin = "ManagementAdmin";
        }
    }
}
