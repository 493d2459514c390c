namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Visitor.</summary>
    public class Visitor
    {
        public Guid VisitorId { get; set; }
        public Guid? BuildingId { get; set; }
        public DateTime? CheckIn { get; set; }
        public DateTime? CheckOut { get; set; }
        public byte[] File { get; set; }
        public string ICNumber { get; set; }
        public bool IsCheckIn { get; set; }
        public bool IsCheckOut { get; set; }
        public bool IsPreVisit { get; set; }
        public string Name { get; set; }
        public Guid ParkingId { get; set; }
        public int PerpouseOfVisit { get; set; }
        public Guid? ResidenceId { get; set; }
        public Guid? UnitId { get; set; }
        public Guid? UserId { get; set; }
        public string VehicleNumber { get; set; }
        public int VisitBy { get; set; }
        public string Code { get; set; }
        public SOLRITRA.GrpcService.VisitorType VisitorType { get; set; }
        public DateTime? DateCreated { get; set; }
        public virtual Building Building { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual User User { get; set; }
    }
}
