namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Parking.</summary>
    public class Parking
    {
        public Guid ParkingId { get; set; }
        public DateTime CheckInDateTime { get; set; }
        public DateTime CheckOutDateTime { get; set; }
        public string ParkingName { get; set; }
        public int ParkingNumber { get; set; }
        public Guid ResidenceId { get; set; }
        public Guid VisitorId { get; set; }
        public SOLRITRA.GrpcService.ParkingType ParkingType { get; set; }
        public bool Available { get; set; }
        public SOLRITRA.GrpcService.ParkingStatus ParkingStatus { get; set; }
    }
}
