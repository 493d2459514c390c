using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLRITRA.Utility.Models
{
    /// <summary>Table TechnicianDocs.</summary>
    public class TechnicianDocs
    {
        [Key] public Guid TechnicianDocId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public Guid? TechnicianId { get; set; }
        public virtual Technician Technician { get; set; }
    }
}
