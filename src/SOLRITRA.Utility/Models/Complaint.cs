namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Complaint.</summary>
    public class Complaint
    {
        public Guid ComplaintId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Message { get; set; }
        public Guid? ResidenceId { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public string Subject { get; set; }
        public Guid? UserId { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<ComplaintDocs> ComplaintDocs { get; set; } = new List<ComplaintDocs>();
    }
}
