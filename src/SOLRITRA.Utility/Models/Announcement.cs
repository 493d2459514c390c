namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Announcement.</summary>
    public class Announcement
    {
        public Guid AnnouncementId { get; set; }
        public SOLRITRA.GrpcService.AnnouncementTypeModel AnnouncementType { get; set; }
        public Guid CreatedByUserId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public Guid? ResidenceId { get; set; }
        public string Title { get; set; }
        public string Users { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual ICollection<AnnouncementDocs> AnnouncementDocs { get; set; } = new List<AnnouncementDocs>();
    }
}
