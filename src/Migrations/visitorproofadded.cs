/*
 * An Entity Framework Core migration that adds a nullable binary column, file, to the visitors
 * table as PostgreSQL bytea, and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    /// <inheritdoc />
    public partial class visitorproofadded : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing visitor rows get null and no default value is needed.
            migrationBuilder.AddColumn<byte[]>(
                name: "file",
                table: "visitors",
                type: "bytea",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes any file bytes already stored in it.
            migrationBuilder.DropColumn(
                name: "file",
                table: "visitors");
        }
    }
}
