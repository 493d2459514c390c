namespace SOLRITRA.Utility.Models
{
    /// <summary>Working hours of a slot on one day of the week.</summary>
    public class FacilitySchedule
    {
        // Set by the code, not generated: a schedule added to a loaded slot's collection is then inserted (UpdateSlot).
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public Guid FacilityScheduleId { get; set; }
        public Guid FacilityId { get; set; }
        public Guid SlotId { get; set; }
        public DayOfWeek Day { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public string WorkingHoursJson { get; set; }
    }
}
