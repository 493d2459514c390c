using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLRITRA.Utility.Models
{
    /// <summary>Table AnnouncementDocs.</summary>
    public class AnnouncementDocs
    {
        [Key] public Guid AnnouncementDocId { get; set; }
        public Guid? AnnouncementId { get; set; }
        public byte[] File { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public virtual Announcement Announcement { get; set; }
    }
}
