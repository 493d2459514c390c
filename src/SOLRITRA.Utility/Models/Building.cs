namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Building.</summary>
    public class Building
    {
        public Guid BuildingId { get; set; }
        public string BuildingName { get; set; }
        public string BuildingPrefix { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public bool IsUnitCreated { get; set; }
        public Guid? ResidenceId { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public int TotalFloor { get; set; }
        public int UnitPerFloor { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual ICollection<Unit> Units { get; set; } = new List<Unit>();
    }
}
