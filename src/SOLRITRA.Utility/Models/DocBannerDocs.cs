namespace SOLRITRA.Utility.Models
{
    /// <summary>Table DocBannerDocs.</summary>
    public class DocBannerDocs
    {
        public Guid DocBannerDocsId { get; set; }
        public Guid? DocBannerId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public virtual DocBanner DocBanner { get; set; }
    }
}
