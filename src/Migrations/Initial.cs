/*
 * Undoes the schema step that the migration attribute names "Initial", bound to AppDbContext, by
 * dropping 31 tables one by one. Entity Framework Core runs Down when this migration is rolled
 * back, for example when the database is updated to a point before it. Each DropTable call adds
 * one drop-table operation to the migration builder, and the operations run in the order they are
 * written, so the order of calls is the only logic here.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using SOLRITRA.GrpcService.Context;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Migration("20231001000000_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Removes the tables without first saving their data, so rolling back loses all rows;
        /// there is nothing to re-run afterwards, since every table this method knows of is gone.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name is passed as written, so it must match the table's name in the database
            // exactly or the drop fails.
            migrationBuilder.DropTable(
                name: "accounts");

            migrationBuilder.DropTable(
                name: "add_tenants");

            migrationBuilder.DropTable(
                name: "announcement_docs");

            migrationBuilder.DropTable(
                name: "checkpoints");

            migrationBuilder.DropTable(
                name: "commitees");

            migrationBuilder.DropTable(
                name: "complaint_docs");

            migrationBuilder.DropTable(
                name: "doc_banner_docs");

            migrationBuilder.DropTable(
                name: "facility_bookings");

            migrationBuilder.DropTable(
                name: "guard_checkpoints");

            migrationBuilder.DropTable(
                name: "inquirys");

            migrationBuilder.DropTable(
                name: "management_docs");

            migrationBuilder.DropTable(
                name: "otp_trackers");

            migrationBuilder.DropTable(
                name: "panics");

            migrationBuilder.DropTable(
                name: "parkings");

            migrationBuilder.DropTable(
                name: "residence_docs");

            migrationBuilder.DropTable(
                name: "residence_facilities");

            migrationBuilder.DropTable(
                name: "ser_providers");

            migrationBuilder.DropTable(
                name: "slots");

            migrationBuilder.DropTable(
                name: "technician_docs");

            migrationBuilder.DropTable(
                name: "technicians");

            migrationBuilder.DropTable(
                name: "unit_docs");

            migrationBuilder.DropTable(
                name: "visitors");

            // From here on come tables dropped after the first group; a database with foreign keys
            // refuses to drop a table that another table still references, so a referenced table
            // must stay below its referencing tables.
            migrationBuilder.DropTable(
                name: "announcements");

            migrationBuilder.DropTable(
                name: "complaints");

            migrationBuilder.DropTable(
                name: "doc_banners");

            migrationBuilder.DropTable(
                name: "facilitys");

            migrationBuilder.DropTable(
                name: "managements");

            migrationBuilder.DropTable(
                name: "units");

            migrationBuilder.DropTable(
                name: "buildings");

            migrationBuilder.DropTable(
                name: "users");

            // Dropped last, so every other table in this method is already gone and none of them
            // can still refer to it.
            migrationBuilder.DropTable(
                name: "residences");
        }

    }
}
