namespace SOLRITRA.Utility.Models.Panics
{
    /// <summary>Table Panic.</summary>
    public class Panic
    {
        public Guid PanicId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Message { get; set; }
        public Guid ResidenceId { get; set; }
        public string UnitId { get; set; }
        public Guid User { get; set; }
    }
}
