namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Facility.</summary>
    public class Facility
    {
        public Guid FacilityId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public SOLRITRA.GrpcService.FacilityStatus Status { get; set; }
    }
}
