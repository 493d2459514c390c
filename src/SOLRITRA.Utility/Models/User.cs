namespace SOLRITRA.Utility.Models
{
    /// <summary>Table User.</summary>
    public class User
    {
        public Guid UserId { get; set; }
        public string AccountHolderName { get; set; }
        public string AccountNumber { get; set; }
        public string BankName { get; set; }
        public string CreatedBy { get; set; }
        public string DOB { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string DeviceToken { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public SOLRITRA.GrpcService.GenderModel Gender { get; set; }
        public int IsPasswordFormat { get; set; }
        public DateTime LastLogin { get; set; }
        public string LastLoginIP { get; set; }
        public string LastName { get; set; }
        public DateTime LastPasswordUpdated { get; set; }
        public Guid ModifiedBy { get; set; }
        public int ModifiedCount { get; set; }
        public string ModifiedHostName { get; set; }
        public string ModifiedIP { get; set; }
        public string NRIC { get; set; }
        public SOLRITRA.GrpcService.NationalityModel Nationality { get; set; }
        public string Occupation { get; set; }
        public string ParkingLotNo { get; set; }
        public string Passport { get; set; }
        public string PasswordHash { get; set; }
        public string PhoneNumber { get; set; }
        public byte[] ProfilePicture { get; set; }
        public string RegisteredHostName { get; set; }
        public string RegisteredIP { get; set; }
        public Guid? ResidenceId { get; set; }
        public List<SOLRITRA.GrpcService.AccountRoleModel> Role { get; set; }
        public SOLRITRA.GrpcService.StatusModel Status { get; set; }
        public bool Terms { get; set; }
        public virtual Residence Residence { get; set; }
        public virtual ICollection<Unit> Units { get; set; } = new List<Unit>();
    }
}
