namespace SOLRITRA.Utility.Models
{
    /// <summary>Table UnitDoc.</summary>
    public class UnitDoc
    {
        public Guid UnitDocId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public Guid? UnitId { get; set; }
        public virtual Unit Unit { get; set; }
    }
}
