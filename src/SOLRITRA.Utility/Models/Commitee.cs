namespace SOLRITRA.Utility.Models.Commitee
{
    /// <summary>Table Commitee.</summary>
    public class Commitee
    {
        public Guid CommiteeId { get; set; }
        public string ContactNumber { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Name { get; set; }
        public string Position { get; set; }
        public Guid ResidenceId { get; set; }
        public string Unit { get; set; }
    }
}
