/*
 * Exposes each stored entity type as a DbSet on one EF Core context, which the repositories use to
 * query and save. The options, including the database provider and connection, are passed in by
 * whoever constructs the context.
 */
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility.Models.Commitee;
using SOLRITRA.Utility.Models.Inquiry;
using SOLRITRA.Utility.Models.Panics;

namespace SOLRITRA.GrpcService.Context
{
    /// <summary>The database; table names are the snake_case DbSet names.</summary>
    public class AppDbContext : DbContext
    {
        /// <summary>
        /// Nothing is configured here beyond the options, so the mapping comes from the options,
        /// the entity classes and EF Core conventions.
        /// </summary>
        public AppDbContext(DbContextOptions<AppDbContext> options) : base(options) { }

        public DbSet<Accounts> Accounts { get; set; }
        /// <summary>
        /// The set is named AddTenants even though it holds Tenant rows, and the table name follows
        /// the property name, not the type name.
        /// </summary>
        public DbSet<Tenant> AddTenants { get; set; }
        public DbSet<Announcement> Announcements { get; set; }
        public DbSet<AnnouncementDocs> AnnouncementDocs { get; set; }
        public DbSet<Building> Buildings { get; set; }
        public DbSet<Checkpoint> Checkpoints { get; set; }
        public DbSet<Commitee> Commitees { get; set; }
        public DbSet<Complaint> Complaints { get; set; }
        public DbSet<ComplaintDocs> ComplaintDocs { get; set; }
        public DbSet<DocBanner> DocBanners { get; set; }
        public DbSet<DocBannerDocs> DocBannerDocs { get; set; }
        /// <summary>
        /// Renaming any of these properties, such as Facilitys or Inquirys, changes the table that
        /// the set maps to.
        /// </summary>
        public DbSet<Facility> Facilitys { get; set; }
        public DbSet<FacilityBooking> FacilityBookings { get; set; }
        public DbSet<FacilitySchedule> FacilitySchedules { get; set; }
        /// <summary>
        /// FirebaseToken holds FirebaseTokenReq entities; here too the property name, not the type,
        /// gives the table.
        /// </summary>
        public DbSet<FirebaseTokenReq> FirebaseToken { get; set; }
        public DbSet<GuardCheckpoint> GuardCheckpoints { get; set; }
        public DbSet<Inquiry> Inquirys { get; set; }
        public DbSet<Management> Managements { get; set; }
        public DbSet<ManagementDoc> ManagementDocs { get; set; }
        public DbSet<OtpTracker> OtpTrackers { get; set; }
        public DbSet<Panic> Panics { get; set; }
        public DbSet<Parking> Parkings { get; set; }
        public DbSet<Residence> Residences { get; set; }
        public DbSet<ResidenceDoc> ResidenceDocs { get; set; }
        public DbSet<ResidenceFacility> ResidenceFacilities { get; set; }
        public DbSet<SerProvider> SerProviders { get; set; }
        public DbSet<Slot> Slots { get; set; }
        public DbSet<Technician> Technicians { get; set; }
        public DbSet<TechnicianDocs> TechnicianDocs { get; set; }
        public DbSet<Unit> Units { get; set; }
        public DbSet<UnitDoc> UnitDocs { get; set; }
        public DbSet<UnitParking> UnitParkings { get; set; }
        public DbSet<User> Users { get; set; }
        /// <summary>
        /// UserPaymentMethod is singular, unlike most sets, and its table name follows that
        /// spelling.
        /// </summary>
        public DbSet<UserPaymentMethod> UserPaymentMethod { get; set; }
        public DbSet<Visitor> Visitors { get; set; }
    }
}
