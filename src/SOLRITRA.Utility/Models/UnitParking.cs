namespace SOLRITRA.Utility.Models
{
    /// <summary>A residence parking space, assigned to a unit (UnitId, Guid.Empty while free).</summary>
    public class UnitParking
    {
        public Guid UnitParkingId { get; set; }
        public int ParkingNumber { get; set; }
        public string ParkingName { get; set; }
        public Guid ResidenceId { get; set; }
        public Guid UnitId { get; set; }
    }
}
