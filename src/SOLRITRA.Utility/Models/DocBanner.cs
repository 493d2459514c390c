namespace SOLRITRA.Utility.Models
{
    /// <summary>Table DocBanner.</summary>
    public class DocBanner
    {
        public Guid DocBannerId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public SOLRITRA.GrpcService.DocBannerType DocBannerType { get; set; }
        public Guid? ResidenceId { get; set; }
        public string Title { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual ICollection<DocBannerDocs> DocBannerDocs { get; set; } = new List<DocBannerDocs>();
    }
}
