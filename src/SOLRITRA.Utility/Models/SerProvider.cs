namespace SOLRITRA.Utility.Models
{
    /// <summary>Table SerProvider.</summary>
    public class SerProvider
    {
        public Guid SerProviderId { get; set; }
        public string CompanyName { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public byte[] Logo { get; set; }
        public string Natureofbusiness { get; set; }
        public string PhoneNumber { get; set; }
        public string Price { get; set; }
        public Guid? ResidenceId { get; set; }
        public SOLRITRA.GrpcService.ProviderStatus Status { get; set; }
        public virtual Residence Residence { get; set; }
    }
}
