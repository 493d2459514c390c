namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Checkpoint.</summary>
    public class Checkpoint
    {
        public Guid CheckpointId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public byte[] File { get; set; }
        public Guid? ResidenceId { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public string Title { get; set; }
        public virtual Residence Residence { get; set; }
    }
}
