/*
 * Builds the whole initial PostgreSQL schema in one pass. Up creates every table with a uuid
 * primary key and its foreign keys, then adds a non-unique index on each foreign key column.
 * Tables come in dependency order because each ForeignKey constraint is emitted inside its own
 * table's CREATE TABLE, so the principal table must already exist. The order is: standalone
 * tables, then residences, its children, users, the tables that point at users, and finally units
 * and the tables that hang off units. Every step is a plain CREATE, so running Up fails against a
 * database that already holds a table or constraint of the same name.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    /// <inheritdoc />
    public partial class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The first group of tables declares no foreign keys, so their order among themselves
            // can change freely. In commitees, residence_id is a required uuid, yet no constraint
            // links it to residences. The database therefore accepts any value, even one with no
            // matching residence, and deleting a residence never touches these rows. The primary
            // key has no database default, so every insert must supply its own commitee_id.
            migrationBuilder.CreateTable("commitees", table => new
                {
                    commitee_id = table.Column<Guid>(type: "uuid", nullable: false),
                    contact_number = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    name = table.Column<string>(type: "text", nullable: true),
                    position = table.Column<string>(type: "text", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    unit = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table => table.PrimaryKey("pk_commitees", x => x.commitee_id));
            // facilitys must exist before residence_facilities, slots and facility_bookings, which
            // all declare foreign keys on facility_id. status is a plain integer with no check
            // constraint, so any 32-bit value is stored as given.
            migrationBuilder.CreateTable("facilitys", table => new
                {
                    facility_id = table.Column<Guid>(type: "uuid", nullable: false),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    name = table.Column<string>(type: "text", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_facilitys", x => x.facility_id));
            // checkpoint_id, residence_id and user_id are all required uuids with no foreign key.
            // A row can name a checkpoint, residence or user that does not exist and still
            // survives its deletion. proof is bytea, so the binary content is kept inside the row
            // itself, with PostgreSQL moving large values to out-of-line TOAST storage.
            migrationBuilder.CreateTable("guard_checkpoints", table => new
                {
                    guard_checkpoint_id = table.Column<Guid>(type: "uuid", nullable: false),
                    check_date = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    checkpoint_id = table.Column<Guid>(type: "uuid", nullable: false),
                    proof = table.Column<byte[]>(type: "bytea", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    status = table.Column<bool>(type: "boolean", nullable: false),
                    user_id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_guard_checkpoints", x => x.guard_checkpoint_id));
            // inquirys also keeps residence_id without a constraint. date_created and
            // date_modified are not nullable and have no database default. An insert whose CLR
            // DateTime was never set therefore stores DateTime.MinValue, 0001-01-01 00:00:00,
            // rather than failing.
            migrationBuilder.CreateTable("inquirys", table => new
                {
                    inquiry_id = table.Column<Guid>(type: "uuid", nullable: false),
                    answer = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    question = table.Column<string>(type: "text", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_inquirys", x => x.inquiry_id));
            // The column named user is a reserved word in PostgreSQL. The provider quotes it in
            // generated SQL, but any hand-written query against panics must write it in double
            // quotes. unit_id is text rather than uuid, so joining it to units.unit_id needs a
            // cast, and no constraint checks its value.
            migrationBuilder.CreateTable("panics", table => new
                {
                    panic_id = table.Column<Guid>(type: "uuid", nullable: false),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    message = table.Column<string>(type: "text", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    unit_id = table.Column<string>(type: "text", nullable: true),
                    user = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_panics", x => x.panic_id));
            // parkings.visitor_id and visitors.parking_id point at each other as required uuids,
            // with no foreign key on either side. Because neither is constrained, either row can
            // be inserted first. check_out_date_time is not nullable, so a parking row that has
            // not been checked out still holds a timestamp, DateTime.MinValue if the model leaves
            // it unset.
            migrationBuilder.CreateTable("parkings", table => new
                {
                    parking_id = table.Column<Guid>(type: "uuid", nullable: false),
                    check_in_date_time = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    check_out_date_time = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    parking_name = table.Column<string>(type: "text", nullable: true),
                    parking_number = table.Column<int>(type: "integer", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    visitor_id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_parkings", x => x.parking_id));
            // residences is the principal table for most of the schema. It must be created before
            // any table below whose ForeignKey names it; moving it further down would make those
            // CREATE TABLE statements fail. subscription_start and subscription_end are text, so
            // the database stores any string and compares them as text, not as dates. price is
            // double precision, a binary floating-point type, so a value such as 0.1 is stored
            // approximately.
            migrationBuilder.CreateTable("residences", table => new
                {
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    address1 = table.Column<string>(type: "text", nullable: true),
                    address2 = table.Column<string>(type: "text", nullable: true),
                    city = table.Column<string>(type: "text", nullable: true),
                    country = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    email_address = table.Column<string>(type: "text", nullable: true),
                    office_number = table.Column<string>(type: "text", nullable: true),
                    phone_number = table.Column<string>(type: "text", nullable: true),
                    price = table.Column<double>(type: "double precision", nullable: false),
                    residence_name = table.Column<string>(type: "text", nullable: true),
                    residence_type = table.Column<int>(type: "integer", nullable: false),
                    state = table.Column<int>(type: "integer", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false),
                    subscription_end = table.Column<string>(type: "text", nullable: true),
                    subscription_start = table.Column<string>(type: "text", nullable: true),
                    zip_code = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_residences", x => x.residence_id));
            // From here on every table declares foreign keys, and every referencing column is
            // nullable. A row may therefore exist with no parent at all, while a non-null value
            // must match an existing key. In announcements, the users column is free text, and no
            // constraint ties its contents to the users table, which is created further down.
            migrationBuilder.CreateTable("announcements", table => new
                {
                    announcement_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    announcement_type = table.Column<int>(type: "integer", nullable: false),
                    created_by_user_id = table.Column<Guid>(type: "uuid", nullable: false),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    title = table.Column<string>(type: "text", nullable: true),
                    users = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The pk_, fk_ and ix_ names given throughout Up are the real constraint and
                    // index names in the database. Any later step that drops or renames one must
                    // use the exact name written here.
                    table.PrimaryKey("pk_announcements", x => x.announcement_id);
                    // No onDelete argument is given, so the constraint takes the ForeignKey
                    // default of NoAction. Deleting a residence that announcements still point at
                    // raises an error instead of cascading or setting the column to null. The same
                    // holds for every foreign key in this migration.
                    table.ForeignKey(name: "fk_announcements_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // buildings must come before units and visitors, which reference building_id.
            // total_floor and unit_per_floor are unchecked integers, so zero or negative values
            // are accepted. is_unit_created is a required flag that the database never compares
            // with the rows actually present in units.
            migrationBuilder.CreateTable("buildings", table => new
                {
                    building_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    building_name = table.Column<string>(type: "text", nullable: true),
                    building_prefix = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    is_unit_created = table.Column<bool>(type: "boolean", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false),
                    total_floor = table.Column<int>(type: "integer", nullable: false),
                    unit_per_floor = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_buildings", x => x.building_id);
                    // This constraint makes buildings a child of residences. A residence that
                    // still has buildings cannot be deleted until those rows are removed or their
                    // residence_id is set to null.
                    table.ForeignKey(name: "fk_buildings_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // checkpoints has a foreign key to residences. guard_checkpoints, created earlier,
            // holds checkpoint_id without a constraint, so its rows never block deleting a
            // checkpoint. file stores the binary content inline as bytea.
            migrationBuilder.CreateTable("checkpoints", table => new
                {
                    checkpoint_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_checkpoints", x => x.checkpoint_id);
                    table.ForeignKey(name: "fk_checkpoints_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // doc_banners must come before doc_banner_docs, whose foreign key targets
            // doc_banner_id. doc_banner_type is a required integer with no range check.
            migrationBuilder.CreateTable("doc_banners", table => new
                {
                    doc_banner_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    doc_banner_type = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_doc_banners", x => x.doc_banner_id);
                    table.ForeignKey(name: "fk_doc_banners_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // managements repeats the address and contact columns of residences and links back
            // through a nullable residence_id. It must exist before management_docs and
            // technicians, both of which reference management_id. zip_code, state and status are
            // required integers with no check constraint.
            migrationBuilder.CreateTable("managements", table => new
                {
                    management_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    address1 = table.Column<string>(type: "text", nullable: true),
                    address2 = table.Column<string>(type: "text", nullable: true),
                    city = table.Column<string>(type: "text", nullable: true),
                    country = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    email_address = table.Column<string>(type: "text", nullable: true),
                    name = table.Column<string>(type: "text", nullable: true),
                    office_number = table.Column<string>(type: "text", nullable: true),
                    phone_number = table.Column<string>(type: "text", nullable: true),
                    state = table.Column<int>(type: "integer", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false),
                    zip_code = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_managements", x => x.management_id);
                    table.ForeignKey(name: "fk_managements_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // Each *_docs table in this migration has the same shape: its own uuid key, one
            // nullable foreign key to a parent, the file bytes as bytea, and file_name and
            // file_type as free text. Because the link is NoAction, a parent with attached
            // document rows cannot be deleted until those rows are removed or repointed.
            migrationBuilder.CreateTable("residence_docs", table => new
                {
                    residence_doc_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_residence_docs", x => x.residence_doc_id);
                    table.ForeignKey(name: "fk_residence_docs_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // residence_facilities pairs a residence with a facility through two nullable foreign
            // keys and its own surrogate key. No unique constraint covers the pair. The same
            // residence and facility can be linked by several rows, and a row may name only one
            // side or neither.
            migrationBuilder.CreateTable("residence_facilities", table => new
                {
                    residence_facility_id = table.Column<Guid>(type: "uuid", nullable: false),
                    facility_id = table.Column<Guid>(type: "uuid", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_residence_facilities", x => x.residence_facility_id);
                    // Both foreign keys are built inside the same CREATE TABLE, so facilitys and
                    // residences must both exist by this point.
                    table.ForeignKey(name: "fk_residence_facilities_facilitys_facility_id", column: x => x.facility_id, principalTable: "facilitys", principalColumn: "facility_id");
                    table.ForeignKey(name: "fk_residence_facilities_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // price here is text, unlike the double precision price on residences, so the database
            // neither validates it nor compares it as a number. logo is inline bytea, and link is
            // free text with no format check.
            migrationBuilder.CreateTable("ser_providers", table => new
                {
                    ser_provider_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    company_name = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    link = table.Column<string>(type: "text", nullable: true),
                    logo = table.Column<byte[]>(type: "bytea", nullable: true),
                    natureofbusiness = table.Column<string>(type: "text", nullable: true),
                    phone_number = table.Column<string>(type: "text", nullable: true),
                    price = table.Column<string>(type: "text", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_ser_providers", x => x.ser_provider_id);
                    table.ForeignKey(name: "fk_ser_providers_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // from and to are SQL reserved words. The provider quotes them in generated SQL, but
            // hand-written queries must quote them too. Both are text, so slot times compare as
            // strings; for example, '9:00' sorts after '10:00'. slots must precede
            // facility_bookings, which references slot_id.
            migrationBuilder.CreateTable("slots", table => new
                {
                    slot_id = table.Column<Guid>(type: "uuid", nullable: false),
                    facility_id = table.Column<Guid>(type: "uuid", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    from = table.Column<string>(type: "text", nullable: true),
                    people = table.Column<string>(type: "text", nullable: true),
                    slot_name = table.Column<string>(type: "text", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false),
                    to = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_slots", x => x.slot_id);
                    table.ForeignKey(name: "fk_slots_facilitys_facility_id", column: x => x.facility_id, principalTable: "facilitys", principalColumn: "facility_id");
                    // slots links to facilitys and residences separately. The database does not
                    // check that the named facility is one tied to that residence through
                    // residence_facilities.
                    table.ForeignKey(name: "fk_slots_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // users must follow residences because of its residence_id foreign key, and must
            // precede every table that references user_id. role is integer[], mapped to a CLR
            // int[], so one row can hold several role values; a null array stays distinct from an
            // empty one. modified_by is a required uuid with no constraint, while created_by is
            // text. last_login and last_password_updated are required, so a user who never logged
            // in still stores a timestamp.
            migrationBuilder.CreateTable("users", table => new
                {
                    user_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    account_holder_name = table.Column<string>(type: "text", nullable: true),
                    account_number = table.Column<string>(type: "text", nullable: true),
                    bank_name = table.Column<string>(type: "text", nullable: true),
                    created_by = table.Column<string>(type: "text", nullable: true),
                    dob = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    device_token = table.Column<string>(type: "text", nullable: true),
                    email = table.Column<string>(type: "text", nullable: true),
                    first_name = table.Column<string>(type: "text", nullable: true),
                    gender = table.Column<int>(type: "integer", nullable: false),
                    is_password_format = table.Column<int>(type: "integer", nullable: false),
                    last_login = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    last_login_ip = table.Column<string>(type: "text", nullable: true),
                    last_name = table.Column<string>(type: "text", nullable: true),
                    last_password_updated = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    modified_by = table.Column<Guid>(type: "uuid", nullable: false),
                    modified_count = table.Column<int>(type: "integer", nullable: false),
                    modified_host_name = table.Column<string>(type: "text", nullable: true),
                    modified_ip = table.Column<string>(type: "text", nullable: true),
                    nric = table.Column<string>(type: "text", nullable: true),
                    nationality = table.Column<int>(type: "integer", nullable: false),
                    occupation = table.Column<string>(type: "text", nullable: true),
                    parking_lot_no = table.Column<string>(type: "text", nullable: true),
                    passport = table.Column<string>(type: "text", nullable: true),
                    password_hash = table.Column<string>(type: "text", nullable: true),
                    phone_number = table.Column<string>(type: "text", nullable: true),
                    profile_picture = table.Column<byte[]>(type: "bytea", nullable: true),
                    registered_host_name = table.Column<string>(type: "text", nullable: true),
                    registered_ip = table.Column<string>(type: "text", nullable: true),
                    role = table.Column<int[]>(type: "integer[]", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false),
                    terms = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_users", x => x.user_id);
                    // With NoAction on every link, deleting a user first requires clearing or
                    // repointing its rows in accounts, complaints, facility_bookings,
                    // otp_trackers, technicians, units, add_tenants and visitors. Deleting a
                    // residence likewise requires clearing the users that reference it.
                    table.ForeignKey(name: "fk_users_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                });
            // Each of these three docs tables depends only on a parent created above, so their
            // order among themselves can change freely.
            migrationBuilder.CreateTable("announcement_docs", table => new
                {
                    announcement_doc_id = table.Column<Guid>(type: "uuid", nullable: false),
                    announcement_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_announcement_docs", x => x.announcement_doc_id);
                    table.ForeignKey(name: "fk_announcement_docs_announcements_announcement_id", column: x => x.announcement_id, principalTable: "announcements", principalColumn: "announcement_id");
                });
            // The key column is named doc_banner_docs_id, whereas the other docs tables use a
            // singular *_doc_id. Code and SQL must use it exactly as written.
            migrationBuilder.CreateTable("doc_banner_docs", table => new
                {
                    doc_banner_docs_id = table.Column<Guid>(type: "uuid", nullable: false),
                    doc_banner_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_doc_banner_docs", x => x.doc_banner_docs_id);
                    table.ForeignKey(name: "fk_doc_banner_docs_doc_banners_doc_banner_id", column: x => x.doc_banner_id, principalTable: "doc_banners", principalColumn: "doc_banner_id");
                });
            // management_docs depends on managements, which was created in the residence-dependent
            // block above.
            migrationBuilder.CreateTable("management_docs", table => new
                {
                    management_doc_id = table.Column<Guid>(type: "uuid", nullable: false),
                    management_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_management_docs", x => x.management_doc_id);
                    table.ForeignKey(name: "fk_management_docs_managements_management_id", column: x => x.management_id, principalTable: "managements", principalColumn: "management_id");
                });
            // accounts references both residences and users, so it must come after users. fees is
            // double precision, so amounts are binary floating point, and no check keeps them
            // non-negative. created_by_user_id is a required uuid with no constraint, separate
            // from the nullable, constrained user_id.
            migrationBuilder.CreateTable("accounts", table => new
                {
                    accounts_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    bill_for = table.Column<int>(type: "integer", nullable: false),
                    created_by_user_id = table.Column<Guid>(type: "uuid", nullable: false),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    fee_title = table.Column<string>(type: "text", nullable: true),
                    fees = table.Column<double>(type: "double precision", nullable: false),
                    payment_status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_accounts", x => x.accounts_id);
                    table.ForeignKey(name: "fk_accounts_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                    // This is a second, independent constraint on accounts. residence_id and
                    // user_id are each checked alone, so the database does not require the user to
                    // belong to that residence.
                    table.ForeignKey(name: "fk_accounts_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // complaints must come before complaint_docs. Its residence_id and user_id are
            // optional and checked independently. The database does not verify that a complaint's
            // user belongs to the same residence.
            migrationBuilder.CreateTable("complaints", table => new
                {
                    complaint_id = table.Column<Guid>(type: "uuid", nullable: false),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    message = table.Column<string>(type: "text", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false),
                    subject = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_complaints", x => x.complaint_id);
                    table.ForeignKey(name: "fk_complaints_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                    table.ForeignKey(name: "fk_complaints_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // facility_bookings has four foreign keys, so it can be created only after facilitys,
            // residences, slots and users all exist. date is text, and no unique constraint covers
            // slot and date. The database itself therefore accepts two bookings of the same slot
            // on the same day.
            migrationBuilder.CreateTable("facility_bookings", table => new
                {
                    facility_booking_id = table.Column<Guid>(type: "uuid", nullable: false),
                    facility_id = table.Column<Guid>(type: "uuid", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    slot_id = table.Column<Guid>(type: "uuid", nullable: true),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    remark = table.Column<string>(type: "text", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facility_bookings", x => x.facility_booking_id);
                    table.ForeignKey(name: "fk_facility_bookings_facilitys_facility_id", column: x => x.facility_id, principalTable: "facilitys", principalColumn: "facility_id");
                    table.ForeignKey(name: "fk_facility_bookings_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                    // slot_id and facility_id are checked separately, so a booking's slot is not
                    // required to belong to the facility the booking names.
                    table.ForeignKey(name: "fk_facility_bookings_slots_slot_id", column: x => x.slot_id, principalTable: "slots", principalColumn: "slot_id");
                    table.ForeignKey(name: "fk_facility_bookings_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // code is a 32-bit integer, so leading zeros are not kept: a code entered as 012345 is
            // stored as 12345. is_expired and is_send are required flags, and nothing in the
            // schema ties is_expired to date_created. This table uses date_updated where the
            // others use date_modified.
            migrationBuilder.CreateTable("otp_trackers", table => new
                {
                    otp_tracker_id = table.Column<Guid>(type: "uuid", nullable: false),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    cc_list = table.Column<string>(type: "text", nullable: true),
                    code = table.Column<int>(type: "integer", nullable: false),
                    context = table.Column<string>(type: "text", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_updated = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    error = table.Column<string>(type: "text", nullable: true),
                    from_email = table.Column<string>(type: "text", nullable: true),
                    is_expired = table.Column<bool>(type: "boolean", nullable: false),
                    is_send = table.Column<bool>(type: "boolean", nullable: false),
                    is_send_by = table.Column<int>(type: "integer", nullable: false),
                    purpose = table.Column<int>(type: "integer", nullable: false),
                    to_email = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_otp_trackers", x => x.otp_tracker_id);
                    table.ForeignKey(name: "fk_otp_trackers_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // technicians links to managements and, through technician_user_user_id, to
            // users.user_id. That column name differs from the user_id used elsewhere, so joins
            // must name it as written. Both links are nullable. proof is inline bytea, and
            // priorities and status are unconstrained integers.
            migrationBuilder.CreateTable("technicians", table => new
                {
                    technician_id = table.Column<Guid>(type: "uuid", nullable: false),
                    management_id = table.Column<Guid>(type: "uuid", nullable: true),
                    technician_user_user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    job_title = table.Column<string>(type: "text", nullable: true),
                    priorities = table.Column<int>(type: "integer", nullable: false),
                    proof = table.Column<byte[]>(type: "bytea", nullable: true),
                    remark = table.Column<string>(type: "text", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false),
                    is_viewed = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_technicians", x => x.technician_id);
                    table.ForeignKey(name: "fk_technicians_managements_management_id", column: x => x.management_id, principalTable: "managements", principalColumn: "management_id");
                    table.ForeignKey(name: "fk_technicians_users_technician_user_user_id", column: x => x.technician_user_user_id, principalTable: "users", principalColumn: "user_id");
                });
            // units depends on buildings and users, and must exist before unit_docs, add_tenants
            // and visitors. tenant is a nullable uuid with no foreign key, so unlike user_id it is
            // not checked against users. lease_from, lease_to and unit_sold_date are required, so
            // a unit never leased or sold still stores a value. No check makes lease_from precede
            // lease_to.
            migrationBuilder.CreateTable("units", table => new
                {
                    unit_id = table.Column<Guid>(type: "uuid", nullable: false),
                    building_id = table.Column<Guid>(type: "uuid", nullable: true),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    date_created = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    date_modified = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    is_primary = table.Column<bool>(type: "boolean", nullable: false),
                    lease_from = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    lease_to = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    number_of_bathroom = table.Column<int>(type: "integer", nullable: false),
                    number_of_bed_room = table.Column<int>(type: "integer", nullable: false),
                    tenant = table.Column<Guid>(type: "uuid", nullable: true),
                    tenant_active = table.Column<bool>(type: "boolean", nullable: false),
                    unit_floor_number = table.Column<string>(type: "text", nullable: true),
                    unit_furnish_type = table.Column<int>(type: "integer", nullable: false),
                    unit_number = table.Column<string>(type: "text", nullable: true),
                    unit_prefix = table.Column<string>(type: "text", nullable: true),
                    unit_price = table.Column<double>(type: "double precision", nullable: false),
                    unit_role = table.Column<int>(type: "integer", nullable: false),
                    unit_sold_date = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    unit_status = table.Column<int>(type: "integer", nullable: false),
                    unit_tenant_role = table.Column<int>(type: "integer", nullable: false),
                    unit_type = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_units", x => x.unit_id);
                    // This constraint blocks deleting a building while any unit still references
                    // it, so a building's units must be removed or repointed first.
                    table.ForeignKey(name: "fk_units_buildings_building_id", column: x => x.building_id, principalTable: "buildings", principalColumn: "building_id");
                    table.ForeignKey(name: "fk_units_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // complaint_docs and technician_docs each depend on a single parent, complaints and
            // technicians respectively, which were created just above.
            migrationBuilder.CreateTable("complaint_docs", table => new
                {
                    complaint_doc_id = table.Column<Guid>(type: "uuid", nullable: false),
                    complaint_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_complaint_docs", x => x.complaint_doc_id);
                    table.ForeignKey(name: "fk_complaint_docs_complaints_complaint_id", column: x => x.complaint_id, principalTable: "complaints", principalColumn: "complaint_id");
                });
            migrationBuilder.CreateTable("technician_docs", table => new
                {
                    technician_doc_id = table.Column<Guid>(type: "uuid", nullable: false),
                    technician_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_technician_docs", x => x.technician_doc_id);
                    table.ForeignKey(name: "fk_technician_docs_technicians_technician_id", column: x => x.technician_id, principalTable: "technicians", principalColumn: "technician_id");
                });
            // tenant_id is this table's own primary key, not a reference to another table. unit_id
            // and user_id are nullable foreign keys with no unique constraint over them, so one
            // user can appear several times for the same unit. tenant_start and tenant_end are
            // required, and nothing checks their order.
            migrationBuilder.CreateTable("add_tenants", table => new
                {
                    tenant_id = table.Column<Guid>(type: "uuid", nullable: false),
                    unit_id = table.Column<Guid>(type: "uuid", nullable: true),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    status = table.Column<int>(type: "integer", nullable: false),
                    tenant_end = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    tenant_start = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    unit_role = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_add_tenants", x => x.tenant_id);
                    table.ForeignKey(name: "fk_add_tenants_units_unit_id", column: x => x.unit_id, principalTable: "units", principalColumn: "unit_id");
                    table.ForeignKey(name: "fk_add_tenants_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // unit_docs follows the shared docs layout, with units as its parent.
            migrationBuilder.CreateTable("unit_docs", table => new
                {
                    unit_doc_id = table.Column<Guid>(type: "uuid", nullable: false),
                    unit_id = table.Column<Guid>(type: "uuid", nullable: true),
                    file = table.Column<byte[]>(type: "bytea", nullable: true),
                    file_name = table.Column<string>(type: "text", nullable: true),
                    file_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_unit_docs", x => x.unit_doc_id);
                    table.ForeignKey(name: "fk_unit_docs_units_unit_id", column: x => x.unit_id, principalTable: "units", principalColumn: "unit_id");
                });
            // visitors comes last because its four foreign keys reach buildings, residences, units
            // and users. check_in and check_out are the only nullable timestamps in the schema, so
            // a visitor not yet checked in can hold null. The database does not keep these
            // consistent with the is_check_in and is_check_out flags. parking_id is a required
            // uuid without a foreign key to parkings.
            migrationBuilder.CreateTable("visitors", table => new
                {
                    visitor_id = table.Column<Guid>(type: "uuid", nullable: false),
                    building_id = table.Column<Guid>(type: "uuid", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: true),
                    unit_id = table.Column<Guid>(type: "uuid", nullable: true),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    check_in = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    check_out = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    ic_number = table.Column<string>(type: "text", nullable: true),
                    is_check_in = table.Column<bool>(type: "boolean", nullable: false),
                    is_check_out = table.Column<bool>(type: "boolean", nullable: false),
                    is_pre_visit = table.Column<bool>(type: "boolean", nullable: false),
                    name = table.Column<string>(type: "text", nullable: true),
                    parking_id = table.Column<Guid>(type: "uuid", nullable: false),
                    perpouse_of_visit = table.Column<int>(type: "integer", nullable: false),
                    vehicle_number = table.Column<string>(type: "text", nullable: true),
                    visit_by = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_visitors", x => x.visitor_id);
                    table.ForeignKey(name: "fk_visitors_buildings_building_id", column: x => x.building_id, principalTable: "buildings", principalColumn: "building_id");
                    table.ForeignKey(name: "fk_visitors_residences_residence_id", column: x => x.residence_id, principalTable: "residences", principalColumn: "residence_id");
                    // unit_id and building_id are checked separately, so the database does not
                    // require the visitor's unit to lie in the named building.
                    table.ForeignKey(name: "fk_visitors_units_unit_id", column: x => x.unit_id, principalTable: "units", principalColumn: "unit_id");
                    table.ForeignKey(name: "fk_visitors_users_user_id", column: x => x.user_id, principalTable: "users", principalColumn: "user_id");
                });
            // PostgreSQL does not index the referencing side of a foreign key on its own, so each
            // foreign key column gets an index here. These indexes speed joins from a parent to
            // its children and the lookup PostgreSQL runs to enforce NoAction when a parent row is
            // deleted or its key changes. All are non-unique because CreateIndex defaults unique
            // to false. They run after every table exists, so their order among themselves does
            // not matter.
            migrationBuilder.CreateIndex(name: "ix_accounts_residence_id", table: "accounts", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_accounts_user_id", table: "accounts", column: "user_id");
            migrationBuilder.CreateIndex(name: "ix_add_tenants_unit_id", table: "add_tenants", column: "unit_id");
            migrationBuilder.CreateIndex(name: "ix_add_tenants_user_id", table: "add_tenants", column: "user_id");
            migrationBuilder.CreateIndex(name: "ix_announcement_docs_announcement_id", table: "announcement_docs", column: "announcement_id");
            migrationBuilder.CreateIndex(name: "ix_announcements_residence_id", table: "announcements", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_buildings_residence_id", table: "buildings", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_checkpoints_residence_id", table: "checkpoints", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_complaint_docs_complaint_id", table: "complaint_docs", column: "complaint_id");
            migrationBuilder.CreateIndex(name: "ix_complaints_residence_id", table: "complaints", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_complaints_user_id", table: "complaints", column: "user_id");
            migrationBuilder.CreateIndex(name: "ix_doc_banner_docs_doc_banner_id", table: "doc_banner_docs", column: "doc_banner_id");
            migrationBuilder.CreateIndex(name: "ix_doc_banners_residence_id", table: "doc_banners", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_facility_bookings_facility_id", table: "facility_bookings", column: "facility_id");
            migrationBuilder.CreateIndex(name: "ix_facility_bookings_residence_id", table: "facility_bookings", column: "residence_id");
            // facility_bookings gets four single-column indexes, one per foreign key, and no
            // composite index. A query filtering on slot and date together can use
            // ix_facility_bookings_slot_id and must then filter date row by row.
            migrationBuilder.CreateIndex(name: "ix_facility_bookings_slot_id", table: "facility_bookings", column: "slot_id");
            migrationBuilder.CreateIndex(name: "ix_facility_bookings_user_id", table: "facility_bookings", column: "user_id");
            migrationBuilder.CreateIndex(name: "ix_management_docs_management_id", table: "management_docs", column: "management_id");
            migrationBuilder.CreateIndex(name: "ix_managements_residence_id", table: "managements", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_otp_trackers_user_id", table: "otp_trackers", column: "user_id");
            migrationBuilder.CreateIndex(name: "ix_residence_docs_residence_id", table: "residence_docs", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_residence_facilities_facility_id", table: "residence_facilities", column: "facility_id");
            migrationBuilder.CreateIndex(name: "ix_residence_facilities_residence_id", table: "residence_facilities", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_ser_providers_residence_id", table: "ser_providers", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_slots_facility_id", table: "slots", column: "facility_id");
            migrationBuilder.CreateIndex(name: "ix_slots_residence_id", table: "slots", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_technician_docs_technician_id", table: "technician_docs", column: "technician_id");
            migrationBuilder.CreateIndex(name: "ix_technicians_management_id", table: "technicians", column: "management_id");
            // The index name follows the column technician_user_user_id. Renaming that column in
            // PostgreSQL leaves this index and the fk_technicians_users_technician_user_user_id
            // constraint under their old names unless they are renamed separately.
            migrationBuilder.CreateIndex(name: "ix_technicians_technician_user_user_id", table: "technicians", column: "technician_user_user_id");
            migrationBuilder.CreateIndex(name: "ix_unit_docs_unit_id", table: "unit_docs", column: "unit_id");
            migrationBuilder.CreateIndex(name: "ix_units_building_id", table: "units", column: "building_id");
            migrationBuilder.CreateIndex(name: "ix_units_user_id", table: "units", column: "user_id");
            // ix_users_residence_id supports listing a residence's users and the NoAction check
            // that runs when a residence is deleted.
            migrationBuilder.CreateIndex(name: "ix_users_residence_id", table: "users", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_visitors_building_id", table: "visitors", column: "building_id");
            migrationBuilder.CreateIndex(name: "ix_visitors_residence_id", table: "visitors", column: "residence_id");
            migrationBuilder.CreateIndex(name: "ix_visitors_unit_id", table: "visitors", column: "unit_id");
            // uuid columns without a foreign key get no index in this migration, for example
            // residence_id in commitees or parking_id in visitors. Filtering on them scans the
            // table unless some other index covers them. EF Core normally runs a migration in one
            // transaction, and PostgreSQL rolls back DDL, so a failure at any step leaves none of
            // these tables or indexes behind.
            migrationBuilder.CreateIndex(name: "ix_visitors_user_id", table: "visitors", column: "user_id");
        }
    }
}
