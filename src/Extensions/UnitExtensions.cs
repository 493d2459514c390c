/*
 * Copies User and Unit entities into UserRequest and UnitRequest messages, turning null strings
 * and null ids into empty strings because message string fields reject null.
 */
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Extensions
{
    /// <summary>Entity → message conversions (accounts: GetUnitAccountsInformation).</summary>
    public static class UnitExtensions
    {
        /// <summary>
        /// A null user gives a null result, and ConvertToUnitRequest accepts that null as its user.
        /// </summary>
        public static UserRequest ConvertToUserRequest(this User user) => user == null ? null : new UserRequest
        {
            UserId = user.UserId.ToString(),
            FirstName = user.FirstName ?? "",
            LastName = user.LastName ?? "",
            Email = user.Email ?? "",
            PhoneNumber = user.PhoneNumber ?? "",
            NRIC = user.NRIC ?? "",
            Passport = user.Passport ?? ""
        };

        /// <summary>
        /// The conversion is synchronous; its result is simply wrapped in an already completed
        /// Task, so awaiting it never yields.
        /// </summary>
        public static Task<UnitRequest> ConvertToUnitRequest(this Unit unit, UserRequest user) => Task.FromResult(new UnitRequest
        {
            UnitId = unit.UnitId.ToString(),
            UnitPrefix = unit.UnitPrefix ?? "",
            UnitFloorNumber = unit.UnitFloorNumber ?? "",
            UnitNumber = unit.UnitNumber ?? "",
            UnitStatus = unit.UnitStatus,
            IsPrimary = unit.IsPrimary,
            UnitRole = unit.UnitRole,
            UnitFurnishType = unit.UnitFurnishType,
            UnitType = unit.UnitType,
            UnitPrice = unit.UnitPrice,
            NumberOfBedRoom = unit.NumberOfBedRoom,
            NumberOfBathroom = unit.NumberOfBathroom,
            BuildingId = unit.BuildingId?.ToString() ?? "",
            UserId = unit.UserId?.ToString() ?? "",
            User = user
        });
    }
}
