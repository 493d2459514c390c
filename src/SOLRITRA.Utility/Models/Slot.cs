namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Slot.</summary>
    public class Slot
    {
        public Guid SlotId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public Guid? FacilityId { get; set; }
        public string From { get; set; }
        public string People { get; set; }
        public Guid? ResidenceId { get; set; }
        public string SlotName { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public string To { get; set; }
        public virtual Facility Facility { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual ICollection<FacilitySchedule> FacilitySchedules { get; set; } = new List<FacilitySchedule>();
    }
}
