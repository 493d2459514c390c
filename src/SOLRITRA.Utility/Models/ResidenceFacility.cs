namespace SOLRITRA.Utility.Models
{
    /// <summary>Table ResidenceFacility.</summary>
    public class ResidenceFacility
    {
        public Guid ResidenceFacilityId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public Guid? FacilityId { get; set; }
        public Guid? ResidenceId { get; set; }
        public virtual Facility Facility { get; set; }
        public virtual Residence Residence { get; set; }
    }
}
