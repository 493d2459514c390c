namespace SOLRITRA.Utility.Models
{
    /// <summary>Table FacilityBooking.</summary>
    public class FacilityBooking
    {
        public Guid FacilityBookingId { get; set; }
        public string Date { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public Guid? FacilityId { get; set; }
        public string Remark { get; set; }
        public Guid? ResidenceId { get; set; }
        public Guid? SlotId { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public Guid? UserId { get; set; }
        public virtual Facility Facility { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual Slot Slot { get; set; }
        public virtual User User { get; set; }
    }
}
