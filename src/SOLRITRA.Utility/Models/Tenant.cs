namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Tenant.</summary>
    public class Tenant
    {
        public Guid TenantId { get; set; }
        public int Status { get; set; }
        public DateTime TenantEnd { get; set; }
        public DateTime TenantStart { get; set; }
        public Guid? UnitId { get; set; }
        public int UnitRole { get; set; }
        public Guid? UserId { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual User User { get; set; }
    }
}
