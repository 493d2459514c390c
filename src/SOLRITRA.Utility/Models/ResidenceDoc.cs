namespace SOLRITRA.Utility.Models
{
    /// <summary>Table ResidenceDoc.</summary>
    public class ResidenceDoc
    {
        public Guid ResidenceDocId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public Guid? ResidenceId { get; set; }
        public virtual Residence Residence { get; set; }
    }
}
