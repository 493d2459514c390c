namespace SOLRITRA.Utility.Models
{
    /// <summary>Table GuardCheckpoint.</summary>
    public class GuardCheckpoint
    {
        public Guid GuardCheckpointId { get; set; }
        public DateTime CheckDate { get; set; }
        public Guid CheckpointId { get; set; }
        public byte[] Proof { get; set; }
        public Guid ResidenceId { get; set; }
        public bool Status { get; set; }
        public Guid UserId { get; set; }
        public string Location { get; set; }
        public byte[] Proof2 { get; set; }
        public byte[] Proof3 { get; set; }
        public byte[] Proof4 { get; set; }
    }
}
