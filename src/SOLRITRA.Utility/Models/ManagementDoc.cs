namespace SOLRITRA.Utility.Models
{
    /// <summary>Table ManagementDoc.</summary>
    public class ManagementDoc
    {
        public Guid ManagementDocId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public Guid? ManagementId { get; set; }
        public virtual Management Management { get; set; }
    }
}
