using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using SOLRITRA.GrpcService.Context;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20231123044409_someaccountupdate")]
    partial class someaccountupdate
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("SOLRITRA.Utility.Models.Accounts", b =>
                {
                    b.Property<System.Guid>("AccountsId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("accounts_id");

                    b.Property<int>("BillFor")
                        .HasColumnType("integer")
                        .HasColumnName("bill_for");

                    b.Property<System.Guid>("CreatedByUserId")
                        .HasColumnType("uuid")
                        .HasColumnName("created_by_user_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<string>("FeeTitle")
                        .HasColumnType("text")
                        .HasColumnName("fee_title");

                    b.Property<double>("Fees")
                        .HasColumnType("double precision")
                        .HasColumnName("fees");

                    b.Property<bool>("IsClose")
                        .HasColumnType("boolean")
                        .HasColumnName("is_close");

                    b.Property<int>("PaymentStatus")
                        .HasColumnType("integer")
                        .HasColumnName("payment_status");

                    b.Property<int>("PaymentsBy")
                        .HasColumnType("integer")
                        .HasColumnName("payments_by");

                    b.Property<byte[]>("Proof")
                        .HasColumnType("bytea")
                        .HasColumnName("proof");

                    b.Property<string>("Repeat")
                        .HasColumnType("text")
                        .HasColumnName("repeat");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("SendDate")
                        .HasColumnType("text")
                        .HasColumnName("send_date");

                    b.Property<System.Guid?>("UnitId")
                        .HasColumnType("uuid")
                        .HasColumnName("unit_id");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.Property<bool>("Verified")
                        .HasColumnType("boolean")
                        .HasColumnName("verified");

                    b.HasKey("AccountsId")
                        .HasName("pk_accounts");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_accounts_residence_id");

                    b.HasIndex("UnitId")
                        .HasDatabaseName("ix_accounts_unit_id");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_accounts_user_id");

                    b.ToTable("accounts", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Announcement", b =>
                {
                    b.Property<System.Guid>("AnnouncementId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("announcement_id");

                    b.Property<int>("AnnouncementType")
                        .HasColumnType("integer")
                        .HasColumnName("announcement_type");

                    b.Property<System.Guid>("CreatedByUserId")
                        .HasColumnType("uuid")
                        .HasColumnName("created_by_user_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("Title")
                        .HasColumnType("text")
                        .HasColumnName("title");

                    b.Property<string>("Users")
                        .HasColumnType("text")
                        .HasColumnName("users");

                    b.HasKey("AnnouncementId")
                        .HasName("pk_announcements");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_announcements_residence_id");

                    b.ToTable("announcements", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.AnnouncementDocs", b =>
                {
                    b.Property<System.Guid>("AnnouncementDocId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("announcement_doc_id");

                    b.Property<System.Guid?>("AnnouncementId")
                        .HasColumnType("uuid")
                        .HasColumnName("announcement_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.HasKey("AnnouncementDocId")
                        .HasName("pk_announcement_docs");

                    b.HasIndex("AnnouncementId")
                        .HasDatabaseName("ix_announcement_docs_announcement_id");

                    b.ToTable("announcement_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Building", b =>
                {
                    b.Property<System.Guid>("BuildingId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("building_id");

                    b.Property<string>("BuildingName")
                        .HasColumnType("text")
                        .HasColumnName("building_name");

                    b.Property<string>("BuildingPrefix")
                        .HasColumnType("text")
                        .HasColumnName("building_prefix");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<bool>("IsUnitCreated")
                        .HasColumnType("boolean")
                        .HasColumnName("is_unit_created");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<int>("TotalFloor")
                        .HasColumnType("integer")
                        .HasColumnName("total_floor");

                    b.Property<int>("UnitPerFloor")
                        .HasColumnType("integer")
                        .HasColumnName("unit_per_floor");

                    b.HasKey("BuildingId")
                        .HasName("pk_buildings");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_buildings_residence_id");

                    b.ToTable("buildings", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Checkpoint", b =>
                {
                    b.Property<System.Guid>("CheckpointId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("checkpoint_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<string>("Title")
                        .HasColumnType("text")
                        .HasColumnName("title");

                    b.HasKey("CheckpointId")
                        .HasName("pk_checkpoints");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_checkpoints_residence_id");

                    b.ToTable("checkpoints", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Commitee.Commitee", b =>
                {
                    b.Property<System.Guid>("CommiteeId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("commitee_id");

                    b.Property<string>("ContactNumber")
                        .HasColumnType("text")
                        .HasColumnName("contact_number");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Name")
                        .HasColumnType("text")
                        .HasColumnName("name");

                    b.Property<string>("Position")
                        .HasColumnType("text")
                        .HasColumnName("position");

                    b.Property<Guid>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("Unit")
                        .HasColumnType("text")
                        .HasColumnName("unit");

                    b.HasKey("CommiteeId")
                        .HasName("pk_commitees");

                    b.ToTable("commitees", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Complaint", b =>
                {
                    b.Property<System.Guid>("ComplaintId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("complaint_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Message")
                        .HasColumnType("text")
                        .HasColumnName("message");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<string>("Subject")
                        .HasColumnType("text")
                        .HasColumnName("subject");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("ComplaintId")
                        .HasName("pk_complaints");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_complaints_residence_id");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_complaints_user_id");

                    b.ToTable("complaints", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ComplaintDocs", b =>
                {
                    b.Property<System.Guid>("ComplaintDocId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("complaint_doc_id");

                    b.Property<System.Guid?>("ComplaintId")
                        .HasColumnType("uuid")
                        .HasColumnName("complaint_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.HasKey("ComplaintDocId")
                        .HasName("pk_complaint_docs");

                    b.HasIndex("ComplaintId")
                        .HasDatabaseName("ix_complaint_docs_complaint_id");

                    b.ToTable("complaint_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.DocBanner", b =>
                {
                    b.Property<System.Guid>("DocBannerId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("doc_banner_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<int>("DocBannerType")
                        .HasColumnType("integer")
                        .HasColumnName("doc_banner_type");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("Title")
                        .HasColumnType("text")
                        .HasColumnName("title");

                    b.HasKey("DocBannerId")
                        .HasName("pk_doc_banners");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_doc_banners_residence_id");

                    b.ToTable("doc_banners", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.DocBannerDocs", b =>
                {
                    b.Property<System.Guid>("DocBannerDocsId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("doc_banner_docs_id");

                    b.Property<System.Guid?>("DocBannerId")
                        .HasColumnType("uuid")
                        .HasColumnName("doc_banner_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.HasKey("DocBannerDocsId")
                        .HasName("pk_doc_banner_docs");

                    b.HasIndex("DocBannerId")
                        .HasDatabaseName("ix_doc_banner_docs_doc_banner_id");

                    b.ToTable("doc_banner_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Facility", b =>
                {
                    b.Property<System.Guid>("FacilityId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("facility_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<string>("Name")
                        .HasColumnType("text")
                        .HasColumnName("name");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.HasKey("FacilityId")
                        .HasName("pk_facilitys");

                    b.ToTable("facilitys", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.FacilityBooking", b =>
                {
                    b.Property<System.Guid>("FacilityBookingId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("facility_booking_id");

                    b.Property<string>("Date")
                        .HasColumnType("text")
                        .HasColumnName("date");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<System.Guid?>("FacilityId")
                        .HasColumnType("uuid")
                        .HasColumnName("facility_id");

                    b.Property<string>("Remark")
                        .HasColumnType("text")
                        .HasColumnName("remark");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<System.Guid?>("SlotId")
                        .HasColumnType("uuid")
                        .HasColumnName("slot_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("FacilityBookingId")
                        .HasName("pk_facility_bookings");

                    b.HasIndex("FacilityId")
                        .HasDatabaseName("ix_facility_bookings_facility_id");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_facility_bookings_residence_id");

                    b.HasIndex("SlotId")
                        .HasDatabaseName("ix_facility_bookings_slot_id");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_facility_bookings_user_id");

                    b.ToTable("facility_bookings", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.GuardCheckpoint", b =>
                {
                    b.Property<System.Guid>("GuardCheckpointId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("guard_checkpoint_id");

                    b.Property<DateTime>("CheckDate")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("check_date");

                    b.Property<Guid>("CheckpointId")
                        .HasColumnType("uuid")
                        .HasColumnName("checkpoint_id");

                    b.Property<byte[]>("Proof")
                        .HasColumnType("bytea")
                        .HasColumnName("proof");

                    b.Property<Guid>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<bool>("Status")
                        .HasColumnType("boolean")
                        .HasColumnName("status");

                    b.Property<Guid>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("GuardCheckpointId")
                        .HasName("pk_guard_checkpoints");

                    b.ToTable("guard_checkpoints", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Inquiry.Inquiry", b =>
                {
                    b.Property<System.Guid>("InquiryId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("inquiry_id");

                    b.Property<string>("Answer")
                        .HasColumnType("text")
                        .HasColumnName("answer");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Question")
                        .HasColumnType("text")
                        .HasColumnName("question");

                    b.Property<Guid>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.HasKey("InquiryId")
                        .HasName("pk_inquirys");

                    b.ToTable("inquirys", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Management", b =>
                {
                    b.Property<System.Guid>("ManagementId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("management_id");

                    b.Property<string>("Address1")
                        .HasColumnType("text")
                        .HasColumnName("address1");

                    b.Property<string>("Address2")
                        .HasColumnType("text")
                        .HasColumnName("address2");

                    b.Property<string>("City")
                        .HasColumnType("text")
                        .HasColumnName("city");

                    b.Property<string>("Country")
                        .HasColumnType("text")
                        .HasColumnName("country");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<string>("EmailAddress")
                        .HasColumnType("text")
                        .HasColumnName("email_address");

                    b.Property<string>("Name")
                        .HasColumnType("text")
                        .HasColumnName("name");

                    b.Property<string>("OfficeNumber")
                        .HasColumnType("text")
                        .HasColumnName("office_number");

                    b.Property<string>("PhoneNumber")
                        .HasColumnType("text")
                        .HasColumnName("phone_number");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int>("State")
                        .HasColumnType("integer")
                        .HasColumnName("state");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<int>("ZipCode")
                        .HasColumnType("integer")
                        .HasColumnName("zip_code");

                    b.HasKey("ManagementId")
                        .HasName("pk_managements");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_managements_residence_id");

                    b.ToTable("managements", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ManagementDoc", b =>
                {
                    b.Property<System.Guid>("ManagementDocId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("management_doc_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.Property<System.Guid?>("ManagementId")
                        .HasColumnType("uuid")
                        .HasColumnName("management_id");

                    b.HasKey("ManagementDocId")
                        .HasName("pk_management_docs");

                    b.HasIndex("ManagementId")
                        .HasDatabaseName("ix_management_docs_management_id");

                    b.ToTable("management_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.OtpTracker", b =>
                {
                    b.Property<System.Guid>("OtpTrackerId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("otp_tracker_id");

                    b.Property<string>("CcList")
                        .HasColumnType("text")
                        .HasColumnName("cc_list");

                    b.Property<int>("Code")
                        .HasColumnType("integer")
                        .HasColumnName("code");

                    b.Property<string>("Context")
                        .HasColumnType("text")
                        .HasColumnName("context");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateUpdated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_updated");

                    b.Property<string>("Error")
                        .HasColumnType("text")
                        .HasColumnName("error");

                    b.Property<string>("FromEmail")
                        .HasColumnType("text")
                        .HasColumnName("from_email");

                    b.Property<bool>("IsExpired")
                        .HasColumnType("boolean")
                        .HasColumnName("is_expired");

                    b.Property<bool>("IsSend")
                        .HasColumnType("boolean")
                        .HasColumnName("is_send");

                    b.Property<int>("IsSendBy")
                        .HasColumnType("integer")
                        .HasColumnName("is_send_by");

                    b.Property<int>("Purpose")
                        .HasColumnType("integer")
                        .HasColumnName("purpose");

                    b.Property<string>("ToEmail")
                        .HasColumnType("text")
                        .HasColumnName("to_email");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("OtpTrackerId")
                        .HasName("pk_otp_trackers");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_otp_trackers_user_id");

                    b.ToTable("otp_trackers", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Panics.Panic", b =>
                {
                    b.Property<System.Guid>("PanicId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("panic_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Message")
                        .HasColumnType("text")
                        .HasColumnName("message");

                    b.Property<Guid>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("UnitId")
                        .HasColumnType("text")
                        .HasColumnName("unit_id");

                    b.Property<Guid>("User")
                        .HasColumnType("uuid")
                        .HasColumnName("user");

                    b.HasKey("PanicId")
                        .HasName("pk_panics");

                    b.ToTable("panics", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Parking", b =>
                {
                    b.Property<System.Guid>("ParkingId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("parking_id");

                    b.Property<DateTime>("CheckInDateTime")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("check_in_date_time");

                    b.Property<DateTime>("CheckOutDateTime")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("check_out_date_time");

                    b.Property<string>("ParkingName")
                        .HasColumnType("text")
                        .HasColumnName("parking_name");

                    b.Property<int>("ParkingNumber")
                        .HasColumnType("integer")
                        .HasColumnName("parking_number");

                    b.Property<Guid>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<Guid>("VisitorId")
                        .HasColumnType("uuid")
                        .HasColumnName("visitor_id");

                    b.HasKey("ParkingId")
                        .HasName("pk_parkings");

                    b.ToTable("parkings", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Residence", b =>
                {
                    b.Property<System.Guid>("ResidenceId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("Address1")
                        .HasColumnType("text")
                        .HasColumnName("address1");

                    b.Property<string>("Address2")
                        .HasColumnType("text")
                        .HasColumnName("address2");

                    b.Property<string>("City")
                        .HasColumnType("text")
                        .HasColumnName("city");

                    b.Property<string>("Country")
                        .HasColumnType("text")
                        .HasColumnName("country");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<string>("EmailAddress")
                        .HasColumnType("text")
                        .HasColumnName("email_address");

                    b.Property<string>("OfficeNumber")
                        .HasColumnType("text")
                        .HasColumnName("office_number");

                    b.Property<string>("PhoneNumber")
                        .HasColumnType("text")
                        .HasColumnName("phone_number");

                    b.Property<double>("Price")
                        .HasColumnType("double precision")
                        .HasColumnName("price");

                    b.Property<string>("ResidenceName")
                        .HasColumnType("text")
                        .HasColumnName("residence_name");

                    b.Property<int>("ResidenceType")
                        .HasColumnType("integer")
                        .HasColumnName("residence_type");

                    b.Property<int>("State")
                        .HasColumnType("integer")
                        .HasColumnName("state");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<string>("SubscriptionEnd")
                        .HasColumnType("text")
                        .HasColumnName("subscription_end");

                    b.Property<string>("SubscriptionStart")
                        .HasColumnType("text")
                        .HasColumnName("subscription_start");

                    b.Property<int>("ZipCode")
                        .HasColumnType("integer")
                        .HasColumnName("zip_code");

                    b.HasKey("ResidenceId")
                        .HasName("pk_residences");

                    b.ToTable("residences", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ResidenceDoc", b =>
                {
                    b.Property<System.Guid>("ResidenceDocId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("residence_doc_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.HasKey("ResidenceDocId")
                        .HasName("pk_residence_docs");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_residence_docs_residence_id");

                    b.ToTable("residence_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ResidenceFacility", b =>
                {
                    b.Property<System.Guid>("ResidenceFacilityId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("residence_facility_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<System.Guid?>("FacilityId")
                        .HasColumnType("uuid")
                        .HasColumnName("facility_id");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.HasKey("ResidenceFacilityId")
                        .HasName("pk_residence_facilities");

                    b.HasIndex("FacilityId")
                        .HasDatabaseName("ix_residence_facilities_facility_id");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_residence_facilities_residence_id");

                    b.ToTable("residence_facilities", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.SerProvider", b =>
                {
                    b.Property<System.Guid>("SerProviderId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("ser_provider_id");

                    b.Property<string>("CompanyName")
                        .HasColumnType("text")
                        .HasColumnName("company_name");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<string>("Link")
                        .HasColumnType("text")
                        .HasColumnName("link");

                    b.Property<byte[]>("Logo")
                        .HasColumnType("bytea")
                        .HasColumnName("logo");

                    b.Property<string>("Natureofbusiness")
                        .HasColumnType("text")
                        .HasColumnName("natureofbusiness");

                    b.Property<string>("PhoneNumber")
                        .HasColumnType("text")
                        .HasColumnName("phone_number");

                    b.Property<string>("Price")
                        .HasColumnType("text")
                        .HasColumnName("price");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.HasKey("SerProviderId")
                        .HasName("pk_ser_providers");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_ser_providers_residence_id");

                    b.ToTable("ser_providers", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Slot", b =>
                {
                    b.Property<System.Guid>("SlotId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("slot_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<System.Guid?>("FacilityId")
                        .HasColumnType("uuid")
                        .HasColumnName("facility_id");

                    b.Property<string>("From")
                        .HasColumnType("text")
                        .HasColumnName("from");

                    b.Property<string>("People")
                        .HasColumnType("text")
                        .HasColumnName("people");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<string>("SlotName")
                        .HasColumnType("text")
                        .HasColumnName("slot_name");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<string>("To")
                        .HasColumnType("text")
                        .HasColumnName("to");

                    b.HasKey("SlotId")
                        .HasName("pk_slots");

                    b.HasIndex("FacilityId")
                        .HasDatabaseName("ix_slots_facility_id");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_slots_residence_id");

                    b.ToTable("slots", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Technician", b =>
                {
                    b.Property<System.Guid>("TechnicianId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("technician_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<string>("JobTitle")
                        .HasColumnType("text")
                        .HasColumnName("job_title");

                    b.Property<System.Guid?>("ManagementId")
                        .HasColumnType("uuid")
                        .HasColumnName("management_id");

                    b.Property<int>("Priorities")
                        .HasColumnType("integer")
                        .HasColumnName("priorities");

                    b.Property<byte[]>("Proof")
                        .HasColumnType("bytea")
                        .HasColumnName("proof");

                    b.Property<string>("Remark")
                        .HasColumnType("text")
                        .HasColumnName("remark");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<System.Guid?>("TechnicianUserUserId")
                        .HasColumnType("uuid")
                        .HasColumnName("technician_user_user_id");

                    b.Property<bool>("isViewed")
                        .HasColumnType("boolean")
                        .HasColumnName("is_viewed");

                    b.HasKey("TechnicianId")
                        .HasName("pk_technicians");

                    b.HasIndex("ManagementId")
                        .HasDatabaseName("ix_technicians_management_id");

                    b.HasIndex("TechnicianUserUserId")
                        .HasDatabaseName("ix_technicians_technician_user_user_id");

                    b.ToTable("technicians", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.TechnicianDocs", b =>
                {
                    b.Property<System.Guid>("TechnicianDocId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("technician_doc_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.Property<System.Guid?>("TechnicianId")
                        .HasColumnType("uuid")
                        .HasColumnName("technician_id");

                    b.HasKey("TechnicianDocId")
                        .HasName("pk_technician_docs");

                    b.HasIndex("TechnicianId")
                        .HasDatabaseName("ix_technician_docs_technician_id");

                    b.ToTable("technician_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Tenant", b =>
                {
                    b.Property<System.Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("tenant_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<DateTime>("TenantEnd")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("tenant_end");

                    b.Property<DateTime>("TenantStart")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("tenant_start");

                    b.Property<System.Guid?>("UnitId")
                        .HasColumnType("uuid")
                        .HasColumnName("unit_id");

                    b.Property<int>("UnitRole")
                        .HasColumnType("integer")
                        .HasColumnName("unit_role");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("TenantId")
                        .HasName("pk_add_tenants");

                    b.HasIndex("UnitId")
                        .HasDatabaseName("ix_add_tenants_unit_id");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_add_tenants_user_id");

                    b.ToTable("add_tenants", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Unit", b =>
                {
                    b.Property<System.Guid>("UnitId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("unit_id");

                    b.Property<System.Guid?>("BuildingId")
                        .HasColumnType("uuid")
                        .HasColumnName("building_id");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("Description")
                        .HasColumnType("text")
                        .HasColumnName("description");

                    b.Property<bool>("IsPrimary")
                        .HasColumnType("boolean")
                        .HasColumnName("is_primary");

                    b.Property<DateTime>("LeaseFrom")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("lease_from");

                    b.Property<DateTime>("LeaseTo")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("lease_to");

                    b.Property<int>("NumberOfBathroom")
                        .HasColumnType("integer")
                        .HasColumnName("number_of_bathroom");

                    b.Property<int>("NumberOfBedRoom")
                        .HasColumnType("integer")
                        .HasColumnName("number_of_bed_room");

                    b.Property<System.Guid?>("Tenant")
                        .HasColumnType("uuid")
                        .HasColumnName("tenant");

                    b.Property<bool>("TenantActive")
                        .HasColumnType("boolean")
                        .HasColumnName("tenant_active");

                    b.Property<string>("UnitFloorNumber")
                        .HasColumnType("text")
                        .HasColumnName("unit_floor_number");

                    b.Property<int>("UnitFurnishType")
                        .HasColumnType("integer")
                        .HasColumnName("unit_furnish_type");

                    b.Property<string>("UnitNumber")
                        .HasColumnType("text")
                        .HasColumnName("unit_number");

                    b.Property<string>("UnitPrefix")
                        .HasColumnType("text")
                        .HasColumnName("unit_prefix");

                    b.Property<double>("UnitPrice")
                        .HasColumnType("double precision")
                        .HasColumnName("unit_price");

                    b.Property<int>("UnitRole")
                        .HasColumnType("integer")
                        .HasColumnName("unit_role");

                    b.Property<DateTime>("UnitSoldDate")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("unit_sold_date");

                    b.Property<int>("UnitStatus")
                        .HasColumnType("integer")
                        .HasColumnName("unit_status");

                    b.Property<int>("UnitTenantRole")
                        .HasColumnType("integer")
                        .HasColumnName("unit_tenant_role");

                    b.Property<int>("UnitType")
                        .HasColumnType("integer")
                        .HasColumnName("unit_type");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("UnitId")
                        .HasName("pk_units");

                    b.HasIndex("BuildingId")
                        .HasDatabaseName("ix_units_building_id");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_units_user_id");

                    b.ToTable("units", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.UnitDoc", b =>
                {
                    b.Property<System.Guid>("UnitDocId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("unit_doc_id");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("FileName")
                        .HasColumnType("text")
                        .HasColumnName("file_name");

                    b.Property<string>("FileType")
                        .HasColumnType("text")
                        .HasColumnName("file_type");

                    b.Property<System.Guid?>("UnitId")
                        .HasColumnType("uuid")
                        .HasColumnName("unit_id");

                    b.HasKey("UnitDocId")
                        .HasName("pk_unit_docs");

                    b.HasIndex("UnitId")
                        .HasDatabaseName("ix_unit_docs_unit_id");

                    b.ToTable("unit_docs", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.User", b =>
                {
                    b.Property<System.Guid>("UserId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.Property<string>("AccountHolderName")
                        .HasColumnType("text")
                        .HasColumnName("account_holder_name");

                    b.Property<string>("AccountNumber")
                        .HasColumnType("text")
                        .HasColumnName("account_number");

                    b.Property<string>("BankName")
                        .HasColumnType("text")
                        .HasColumnName("bank_name");

                    b.Property<string>("CreatedBy")
                        .HasColumnType("text")
                        .HasColumnName("created_by");

                    b.Property<string>("DOB")
                        .HasColumnType("text")
                        .HasColumnName("dob");

                    b.Property<DateTime>("DateCreated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_created");

                    b.Property<DateTime>("DateModified")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("date_modified");

                    b.Property<string>("DeviceToken")
                        .HasColumnType("text")
                        .HasColumnName("device_token");

                    b.Property<string>("Email")
                        .HasColumnType("text")
                        .HasColumnName("email");

                    b.Property<string>("FirstName")
                        .HasColumnType("text")
                        .HasColumnName("first_name");

                    b.Property<int>("Gender")
                        .HasColumnType("integer")
                        .HasColumnName("gender");

                    b.Property<int>("IsPasswordFormat")
                        .HasColumnType("integer")
                        .HasColumnName("is_password_format");

                    b.Property<DateTime>("LastLogin")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("last_login");

                    b.Property<string>("LastLoginIP")
                        .HasColumnType("text")
                        .HasColumnName("last_login_ip");

                    b.Property<string>("LastName")
                        .HasColumnType("text")
                        .HasColumnName("last_name");

                    b.Property<DateTime>("LastPasswordUpdated")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("last_password_updated");

                    b.Property<Guid>("ModifiedBy")
                        .HasColumnType("uuid")
                        .HasColumnName("modified_by");

                    b.Property<int>("ModifiedCount")
                        .HasColumnType("integer")
                        .HasColumnName("modified_count");

                    b.Property<string>("ModifiedHostName")
                        .HasColumnType("text")
                        .HasColumnName("modified_host_name");

                    b.Property<string>("ModifiedIP")
                        .HasColumnType("text")
                        .HasColumnName("modified_ip");

                    b.Property<string>("NRIC")
                        .HasColumnType("text")
                        .HasColumnName("nric");

                    b.Property<int>("Nationality")
                        .HasColumnType("integer")
                        .HasColumnName("nationality");

                    b.Property<string>("Occupation")
                        .HasColumnType("text")
                        .HasColumnName("occupation");

                    b.Property<string>("ParkingLotNo")
                        .HasColumnType("text")
                        .HasColumnName("parking_lot_no");

                    b.Property<string>("Passport")
                        .HasColumnType("text")
                        .HasColumnName("passport");

                    b.Property<string>("PasswordHash")
                        .HasColumnType("text")
                        .HasColumnName("password_hash");

                    b.Property<string>("PhoneNumber")
                        .HasColumnType("text")
                        .HasColumnName("phone_number");

                    b.Property<byte[]>("ProfilePicture")
                        .HasColumnType("bytea")
                        .HasColumnName("profile_picture");

                    b.Property<string>("RegisteredHostName")
                        .HasColumnType("text")
                        .HasColumnName("registered_host_name");

                    b.Property<string>("RegisteredIP")
                        .HasColumnType("text")
                        .HasColumnName("registered_ip");

                    b.Property<Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<int[]>("Role")
                        .HasColumnType("integer[]")
                        .HasColumnName("role");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<bool>("Terms")
                        .HasColumnType("boolean")
                        .HasColumnName("terms");

                    b.HasKey("UserId")
                        .HasName("pk_users");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_users_residence_id");

                    b.ToTable("users", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Visitor", b =>
                {
                    b.Property<System.Guid>("VisitorId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("visitor_id");

                    b.Property<System.Guid?>("BuildingId")
                        .HasColumnType("uuid")
                        .HasColumnName("building_id");

                    b.Property<DateTime?>("CheckIn")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("check_in");

                    b.Property<DateTime?>("CheckOut")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("check_out");

                    b.Property<byte[]>("File")
                        .HasColumnType("bytea")
                        .HasColumnName("file");

                    b.Property<string>("ICNumber")
                        .HasColumnType("text")
                        .HasColumnName("ic_number");

                    b.Property<bool>("IsCheckIn")
                        .HasColumnType("boolean")
                        .HasColumnName("is_check_in");

                    b.Property<bool>("IsCheckOut")
                        .HasColumnType("boolean")
                        .HasColumnName("is_check_out");

                    b.Property<bool>("IsPreVisit")
                        .HasColumnType("boolean")
                        .HasColumnName("is_pre_visit");

                    b.Property<string>("Name")
                        .HasColumnType("text")
                        .HasColumnName("name");

                    b.Property<Guid>("ParkingId")
                        .HasColumnType("uuid")
                        .HasColumnName("parking_id");

                    b.Property<int>("PerpouseOfVisit")
                        .HasColumnType("integer")
                        .HasColumnName("perpouse_of_visit");

                    b.Property<System.Guid?>("ResidenceId")
                        .HasColumnType("uuid")
                        .HasColumnName("residence_id");

                    b.Property<System.Guid?>("UnitId")
                        .HasColumnType("uuid")
                        .HasColumnName("unit_id");

                    b.Property<System.Guid?>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.Property<string>("VehicleNumber")
                        .HasColumnType("text")
                        .HasColumnName("vehicle_number");

                    b.Property<int>("VisitBy")
                        .HasColumnType("integer")
                        .HasColumnName("visit_by");

                    b.HasKey("VisitorId")
                        .HasName("pk_visitors");

                    b.HasIndex("BuildingId")
                        .HasDatabaseName("ix_visitors_building_id");

                    b.HasIndex("ResidenceId")
                        .HasDatabaseName("ix_visitors_residence_id");

                    b.HasIndex("UnitId")
                        .HasDatabaseName("ix_visitors_unit_id");

                    b.HasIndex("UserId")
                        .HasDatabaseName("ix_visitors_user_id");

                    b.ToTable("visitors", (string)null);
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Accounts", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_accounts_residences_residence_id");

                    b.HasOne("SOLRITRA.Utility.Models.Unit", "Unit")
                        .WithMany()
                        .HasForeignKey("UnitId")
                        .HasConstraintName("fk_accounts_units_unit_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_accounts_users_user_id");

                    b.Navigation("Residence");

                    b.Navigation("Unit");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Announcement", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_announcements_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.AnnouncementDocs", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Announcement", "Announcement")
                        .WithMany("AnnouncementDocs")
                        .HasForeignKey("AnnouncementId")
                        .HasConstraintName("fk_announcement_docs_announcements_announcement_id");

                    b.Navigation("Announcement");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Building", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany("Buildings")
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_buildings_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Checkpoint", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_checkpoints_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Complaint", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_complaints_residences_residence_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_complaints_users_user_id");

                    b.Navigation("Residence");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ComplaintDocs", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Complaint", "Complaint")
                        .WithMany("ComplaintDocs")
                        .HasForeignKey("ComplaintId")
                        .HasConstraintName("fk_complaint_docs_complaints_complaint_id");

                    b.Navigation("Complaint");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.DocBanner", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_doc_banners_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.DocBannerDocs", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.DocBanner", "DocBanner")
                        .WithMany("DocBannerDocs")
                        .HasForeignKey("DocBannerId")
                        .HasConstraintName("fk_doc_banner_docs_doc_banners_doc_banner_id");

                    b.Navigation("DocBanner");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.FacilityBooking", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Facility", "Facility")
                        .WithMany()
                        .HasForeignKey("FacilityId")
                        .HasConstraintName("fk_facility_bookings_facilitys_facility_id");

                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_facility_bookings_residences_residence_id");

                    b.HasOne("SOLRITRA.Utility.Models.Slot", "Slot")
                        .WithMany()
                        .HasForeignKey("SlotId")
                        .HasConstraintName("fk_facility_bookings_slots_slot_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_facility_bookings_users_user_id");

                    b.Navigation("Facility");

                    b.Navigation("Residence");

                    b.Navigation("Slot");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Management", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany("Managements")
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_managements_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ManagementDoc", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Management", "Management")
                        .WithMany("ManagementDocs")
                        .HasForeignKey("ManagementId")
                        .HasConstraintName("fk_management_docs_managements_management_id");

                    b.Navigation("Management");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.OtpTracker", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_otp_trackers_users_user_id");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ResidenceDoc", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany("ResidenceDocs")
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_residence_docs_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.ResidenceFacility", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Facility", "Facility")
                        .WithMany()
                        .HasForeignKey("FacilityId")
                        .HasConstraintName("fk_residence_facilities_facilitys_facility_id");

                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany("ResidenceFacilities")
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_residence_facilities_residences_residence_id");

                    b.Navigation("Facility");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.SerProvider", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_ser_providers_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Slot", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Facility", "Facility")
                        .WithMany()
                        .HasForeignKey("FacilityId")
                        .HasConstraintName("fk_slots_facilitys_facility_id");

                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_slots_residences_residence_id");

                    b.Navigation("Facility");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Technician", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Management", "Management")
                        .WithMany()
                        .HasForeignKey("ManagementId")
                        .HasConstraintName("fk_technicians_managements_management_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "TechnicianUser")
                        .WithMany()
                        .HasForeignKey("TechnicianUserUserId")
                        .HasConstraintName("fk_technicians_users_technician_user_user_id");

                    b.Navigation("Management");

                    b.Navigation("TechnicianUser");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.TechnicianDocs", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Technician", "Technician")
                        .WithMany("TechnicianDocs")
                        .HasForeignKey("TechnicianId")
                        .HasConstraintName("fk_technician_docs_technicians_technician_id");

                    b.Navigation("Technician");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Tenant", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Unit", "Unit")
                        .WithMany()
                        .HasForeignKey("UnitId")
                        .HasConstraintName("fk_add_tenants_units_unit_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_add_tenants_users_user_id");

                    b.Navigation("Unit");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Unit", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Building", "Building")
                        .WithMany("Units")
                        .HasForeignKey("BuildingId")
                        .HasConstraintName("fk_units_buildings_building_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany("Units")
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_units_users_user_id");

                    b.Navigation("Building");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.UnitDoc", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Unit", "Unit")
                        .WithMany("UnitDocs")
                        .HasForeignKey("UnitId")
                        .HasConstraintName("fk_unit_docs_units_unit_id");

                    b.Navigation("Unit");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.User", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_users_residences_residence_id");

                    b.Navigation("Residence");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Visitor", b =>
                {
                    b.HasOne("SOLRITRA.Utility.Models.Building", "Building")
                        .WithMany()
                        .HasForeignKey("BuildingId")
                        .HasConstraintName("fk_visitors_buildings_building_id");

                    b.HasOne("SOLRITRA.Utility.Models.Residence", "Residence")
                        .WithMany()
                        .HasForeignKey("ResidenceId")
                        .HasConstraintName("fk_visitors_residences_residence_id");

                    b.HasOne("SOLRITRA.Utility.Models.Unit", "Unit")
                        .WithMany()
                        .HasForeignKey("UnitId")
                        .HasConstraintName("fk_visitors_units_unit_id");

                    b.HasOne("SOLRITRA.Utility.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .HasConstraintName("fk_visitors_users_user_id");

                    b.Navigation("Building");

                    b.Navigation("Residence");

                    b.Navigation("Unit");

                    b.Navigation("User");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Announcement", b =>
                {
                    b.Navigation("AnnouncementDocs");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Building", b =>
                {
                    b.Navigation("Units");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Complaint", b =>
                {
                    b.Navigation("ComplaintDocs");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.DocBanner", b =>
                {
                    b.Navigation("DocBannerDocs");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Management", b =>
                {
                    b.Navigation("ManagementDocs");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Residence", b =>
                {
                    b.Navigation("Buildings");

                    b.Navigation("Managements");

                    b.Navigation("ResidenceDocs");

                    b.Navigation("ResidenceFacilities");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Technician", b =>
                {
                    b.Navigation("TechnicianDocs");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.Unit", b =>
                {
                    b.Navigation("UnitDocs");
                });

            modelBuilder.Entity("SOLRITRA.Utility.Models.User", b =>
                {
                    b.Navigation("Units");
                });
#pragma warning restore 612, 618
        }
    }
}
