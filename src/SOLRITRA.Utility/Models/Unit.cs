/*
 * A plain data holder for one unit record: identifiers, lease and sale dates, room counts, price
 * and status values, plus object links to its building, user, residence and documents.
 */
namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Unit.</summary>
    public class Unit
    {
        public Guid UnitId { get; set; }
        /// <summary>
        /// Nullable, so a unit can exist without a building id; the Building property below carries
        /// the linked object itself.
        /// </summary>
        public Guid? BuildingId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public bool IsPrimary { get; set; }
        /// <summary>
        /// Non-nullable, so an unset lease date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LeaseFrom { get; set; }
        public DateTime LeaseTo { get; set; }
        public int NumberOfBathroom { get; set; }
        public int NumberOfBedRoom { get; set; }
        public Guid? Tenant { get; set; }
        public bool TenantActive { get; set; }
        public string UnitFloorNumber { get; set; }
        public SOLRITRA.GrpcService.UnitFurnishTypeModel UnitFurnishType { get; set; }
        public string UnitNumber { get; set; }
        public string UnitPrefix { get; set; }
        public double UnitPrice { get; set; }
        public SOLRITRA.GrpcService.UnitRoleModel UnitRole { get; set; }
        public DateTime UnitSoldDate { get; set; }
        public SOLRITRA.GrpcService.UnitStatusModel UnitStatus { get; set; }
        /// <summary>
        /// Shares its type with UnitRole.
        /// </summary>
        public SOLRITRA.GrpcService.UnitRoleModel UnitTenantRole { get; set; }
        public SOLRITRA.GrpcService.UnitTypeModel UnitType { get; set; }
        public Guid? UserId { get; set; }
        public Guid? ResidenceId { get; set; }
        public bool RentAvailable { get; set; }
        public virtual Building Building { get; set; }
        public virtual User User { get; set; }
        public virtual Residence Residence { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new instance has no null collection unless one is
        /// assigned.
        /// </summary>
        public virtual ICollection<UnitDoc> UnitDocs { get; set; } = new List<UnitDoc>();
    }
}
