using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    /// <inheritdoc />
    public partial class someaccountupdate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Up changes nothing, yet rolling back renames the column; this snapshot maps
            // PaymentsBy to payments_by.
            migrationBuilder.RenameColumn(
                name: "payments_by",
                table: "accounts",
                newName: "payment_by");
        }
    }
}
