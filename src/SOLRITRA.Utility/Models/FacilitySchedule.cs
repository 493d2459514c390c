namespace SOLRITRA.Utility.Models
{
    /// <summary>Working hours of a slot on one day of the week.</summary>
    public class FacilitySchedule
    {
        public Guid FacilityScheduleId { get; set; }
        public Guid FacilityId { get; set; }
        public Guid SlotId { get; set; }
        public DayOfWeek Day { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public string WorkingHoursJson { get; set; }
    }
}
