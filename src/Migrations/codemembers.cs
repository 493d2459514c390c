/*
 * Extends the schema with new columns on visitors, units, residences, parkings, guard_checkpoints
 * and accounts, and creates four tables: facility_schedules, firebase_token, unit_parkings and
 * user_payment_method. Up adds the columns first, then the new tables, and last the indexes and
 * the units-to-residences foreign key, because those refer to columns and tables made earlier in
 * the same method. Down undoes this in roughly reverse order. It drops the foreign key before the
 * index and column it depends on, and ends by making accounts.payments_by required again. Applying
 * the migration records it by the id in its Migration attribute.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using SOLRITRA.GrpcService.Context;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    /// <summary>Columns and tables the code uses beyond the someaccountupdate snapshot.</summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20231201000000_codemembers")]
    public partial class codemembers : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable columns added to an existing table start as NULL on every existing row, so
            // no default is needed here or for the other nullable additions.
            migrationBuilder.AddColumn<string>(name: "code", table: "visitors", type: "text", nullable: true);
            migrationBuilder.AddColumn<DateTime>(name: "date_created", table: "visitors", type: "timestamp without time zone", nullable: true);
            // Non-nullable columns need a default so existing rows can be filled. Every existing
            // visitor gets visitor_type 0, and the parking and account integer columns below get 0
            // the same way.
            migrationBuilder.AddColumn<int>(name: "visitor_type", table: "visitors", type: "integer", nullable: false, defaultValue: 0);
            // Existing units start with rent_available false, and existing parkings with available
            // false, until the application writes another value.
            migrationBuilder.AddColumn<bool>(name: "rent_available", table: "units", type: "boolean", nullable: false, defaultValue: false);
            // Nullable, so units with no residence stay valid. It is indexed and linked to
            // residences at the end of Up.
            migrationBuilder.AddColumn<Guid>(name: "residence_id", table: "units", type: "uuid", nullable: true);
            migrationBuilder.AddColumn<string>(name: "background_path", table: "residences", type: "text", nullable: true);
            migrationBuilder.AddColumn<string>(name: "icon_path", table: "residences", type: "text", nullable: true);
            migrationBuilder.AddColumn<string>(name: "stripe_account_id", table: "residences", type: "text", nullable: true);
            migrationBuilder.AddColumn<bool>(name: "available", table: "parkings", type: "boolean", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<int>(name: "parking_status", table: "parkings", type: "integer", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<int>(name: "parking_type", table: "parkings", type: "integer", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<string>(name: "location", table: "guard_checkpoints", type: "text", nullable: true);
            // proof2 to proof4 are optional bytea columns, so a checkpoint row may hold from zero
            // to three extra binary proofs.
            migrationBuilder.AddColumn<byte[]>(name: "proof2", table: "guard_checkpoints", type: "bytea", nullable: true);
            migrationBuilder.AddColumn<byte[]>(name: "proof3", table: "guard_checkpoints", type: "bytea", nullable: true);
            migrationBuilder.AddColumn<byte[]>(name: "proof4", table: "guard_checkpoints", type: "bytea", nullable: true);
            // Makes payments_by optional; values already stored are kept as they are.
            migrationBuilder.AlterColumn<int>(name: "payments_by", table: "accounts", type: "integer", nullable: true, oldClrType: typeof(int), oldType: "integer");
            // Existing accounts get account_month 0 and account_year 0, which lie outside any real
            // month or year.
            migrationBuilder.AddColumn<int>(name: "account_month", table: "accounts", type: "integer", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<int>(name: "account_year", table: "accounts", type: "integer", nullable: false, defaultValue: 0);
            // Every existing account gets due_date 0001-01-01 00:00:00, the DateTime.MinValue,
            // because the column is required and has no other value to take.
            migrationBuilder.AddColumn<DateTime>(name: "due_date", table: "accounts", type: "timestamp without time zone", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            migrationBuilder.AddColumn<bool>(name: "is_read", table: "accounts", type: "boolean", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<bool>(name: "payment_confirmation_send", table: "accounts", type: "boolean", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<byte[]>(name: "receipt", table: "accounts", type: "bytea", nullable: true);
            // Nullable, so existing accounts have no verified admin status until one is set.
            migrationBuilder.AddColumn<int>(name: "verified_admin_status", table: "accounts", type: "integer", nullable: true);
            // Each schedule row belongs to one slot through slot_id; day and status are stored as
            // integers, and working hours are kept as JSON text.
            migrationBuilder.CreateTable("facility_schedules", table => new
                {
                    facility_schedule_id = table.Column<Guid>(type: "uuid", nullable: false),
                    facility_id = table.Column<Guid>(type: "uuid", nullable: false),
                    slot_id = table.Column<Guid>(type: "uuid", nullable: false),
                    day = table.Column<int>(type: "integer", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false),
                    working_hours_json = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facility_schedules", x => x.facility_schedule_id);
                    // Cascade delete means that deleting a row in slots also deletes every
                    // facility_schedules row that points to it.
                    table.ForeignKey(name: "fk_facility_schedules_slots_slot_id", column: x => x.slot_id, principalTable: "slots", principalColumn: "slot_id", onDelete: ReferentialAction.Cascade);
                });
            // No foreign key is declared, and user_id is nullable, so a device token can be stored
            // without a matching user row.
            migrationBuilder.CreateTable("firebase_token", table => new
                {
                    firebase_token_req_id = table.Column<Guid>(type: "uuid", nullable: false),
                    user_id = table.Column<Guid>(type: "uuid", nullable: true),
                    firebase_device_token = table.Column<string>(type: "text", nullable: true),
                    application_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table => table.PrimaryKey("pk_firebase_token", x => x.firebase_token_req_id));
            // residence_id and unit_id are required, but no foreign keys are declared here, so the
            // database does not check that they exist.
            migrationBuilder.CreateTable("unit_parkings", table => new
                {
                    unit_parking_id = table.Column<Guid>(type: "uuid", nullable: false),
                    parking_number = table.Column<int>(type: "integer", nullable: false),
                    parking_name = table.Column<string>(type: "text", nullable: true),
                    residence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    unit_id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table => table.PrimaryKey("pk_unit_parkings", x => x.unit_parking_id));
            // Keyed only by its own id. unit_id is optional and has no foreign key.
            migrationBuilder.CreateTable("user_payment_method", table => new
                {
                    user_payment_method_id = table.Column<Guid>(type: "uuid", nullable: false),
                    unit_id = table.Column<Guid>(type: "uuid", nullable: true),
                    customer = table.Column<string>(type: "text", nullable: true),
                    selected_key = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table => table.PrimaryKey("pk_user_payment_method", x => x.user_payment_method_id));
            // Index on the new units.residence_id column, which backs the foreign key added two
            // steps later.
            migrationBuilder.CreateIndex(name: "ix_units_residence_id", table: "units", column: "residence_id");
            // Index on slot_id, which speeds lookups of a slot's schedules and the cascade from
            // slots.
            migrationBuilder.CreateIndex(name: "ix_facility_schedules_slot_id", table: "facility_schedules", column: "slot_id");
            // No onDelete is given, so the migration builder uses NoAction. A residence that units
            // still reference cannot be deleted until those units are cleared or moved.
            migrationBuilder.AddForeignKey(name: "fk_units_residences_residence_id", table: "units", column: "residence_id", principalTable: "residences", principalColumn: "residence_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped first, because it depends on units.residence_id and its index, which are
            // removed further down.
            migrationBuilder.DropForeignKey(name: "fk_units_residences_residence_id", table: "units");
            // Dropping facility_schedules also removes its cascade foreign key to slots and its
            // slot_id index.
            migrationBuilder.DropTable(name: "facility_schedules");
            migrationBuilder.DropTable(name: "firebase_token");
            migrationBuilder.DropTable(name: "unit_parkings");
            migrationBuilder.DropTable(name: "user_payment_method");
            // The index is dropped before units.residence_id, the column it covers.
            migrationBuilder.DropIndex(name: "ix_units_residence_id", table: "units");
            migrationBuilder.DropColumn(name: "code", table: "visitors");
            migrationBuilder.DropColumn(name: "date_created", table: "visitors");
            migrationBuilder.DropColumn(name: "visitor_type", table: "visitors");
            migrationBuilder.DropColumn(name: "rent_available", table: "units");
            migrationBuilder.DropColumn(name: "residence_id", table: "units");
            migrationBuilder.DropColumn(name: "background_path", table: "residences");
            migrationBuilder.DropColumn(name: "icon_path", table: "residences");
            migrationBuilder.DropColumn(name: "stripe_account_id", table: "residences");
            migrationBuilder.DropColumn(name: "available", table: "parkings");
            migrationBuilder.DropColumn(name: "parking_status", table: "parkings");
            migrationBuilder.DropColumn(name: "parking_type", table: "parkings");
            migrationBuilder.DropColumn(name: "location", table: "guard_checkpoints");
            migrationBuilder.DropColumn(name: "proof2", table: "guard_checkpoints");
            migrationBuilder.DropColumn(name: "proof3", table: "guard_checkpoints");
            migrationBuilder.DropColumn(name: "proof4", table: "guard_checkpoints");
            migrationBuilder.DropColumn(name: "account_month", table: "accounts");
            migrationBuilder.DropColumn(name: "account_year", table: "accounts");
            migrationBuilder.DropColumn(name: "due_date", table: "accounts");
            migrationBuilder.DropColumn(name: "is_read", table: "accounts");
            migrationBuilder.DropColumn(name: "payment_confirmation_send", table: "accounts");
            migrationBuilder.DropColumn(name: "receipt", table: "accounts");
            migrationBuilder.DropColumn(name: "verified_admin_status", table: "accounts");
            // Makes payments_by required again with default 0. This reverses the AlterColumn at
            // the start of Up.
            migrationBuilder.AlterColumn<int>(name: "payments_by", table: "accounts", type: "integer", nullable: false, defaultValue: 0, oldClrType: typeof(int), oldType: "integer", oldNullable: true);
        }
    }
}
