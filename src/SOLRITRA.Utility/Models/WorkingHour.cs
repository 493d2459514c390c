namespace SOLRITRA.Utility.Models
{
    /// <summary>One range of a FacilitySchedule's WorkingHoursJson (times as HH:mm).</summary>
    public class WorkingHour
    {
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }
}
