namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Technician.</summary>
    public class Technician
    {
        public Guid TechnicianId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public string JobTitle { get; set; }
        public Guid? ManagementId { get; set; }
        public SOLRITRA.GrpcService.PrioritiesModel Priorities { get; set; }
        public byte[] Proof { get; set; }
        public string Remark { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public bool isViewed { get; set; }
        public virtual Management Management { get; set; }
        public virtual User TechnicianUser { get; set; }
        public virtual ICollection<TechnicianDocs> TechnicianDocs { get; set; } = new List<TechnicianDocs>();
    }
}
