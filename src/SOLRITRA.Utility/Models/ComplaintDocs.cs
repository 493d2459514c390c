using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLRITRA.Utility.Models
{
    /// <summary>Table ComplaintDocs.</summary>
    public class ComplaintDocs
    {
        [Key] public Guid ComplaintDocId { get; set; }
        public Guid? ComplaintId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public virtual Complaint Complaint { get; set; }
    }
}
