namespace SOLRITRA.Utility.Models.Inquiry
{
    /// <summary>Table Inquiry.</summary>
    public class Inquiry
    {
        public Guid InquiryId { get; set; }
        public string Answer { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Question { get; set; }
        public Guid ResidenceId { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
    }
}
