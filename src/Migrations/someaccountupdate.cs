/*
 * Extends the accounts table with seven columns and links the new unit_id column to units through
 * an index and a foreign key. Down undoes these steps in reverse order. Non-nullable columns get
 * defaults so that existing rows can be filled when the columns are added.
 */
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
            // Non-nullable columns need a default so rows already in accounts get a value.
            // Existing accounts therefore read as not closed, not verified, with payments_by 0.
            migrationBuilder.AddColumn<bool>(name: "is_close", table: "accounts", type: "boolean", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<int>(name: "payments_by", table: "accounts", type: "integer", nullable: false, defaultValue: 0);
            // The columns from proof through unit_id are nullable, so existing rows simply hold
            // null.
            migrationBuilder.AddColumn<byte[]>(name: "proof", table: "accounts", type: "bytea", nullable: true);
            migrationBuilder.AddColumn<string>(name: "repeat", table: "accounts", type: "text", nullable: true);
            migrationBuilder.AddColumn<string>(name: "send_date", table: "accounts", type: "text", nullable: true);
            migrationBuilder.AddColumn<Guid>(name: "unit_id", table: "accounts", type: "uuid", nullable: true);
            migrationBuilder.AddColumn<bool>(name: "verified", table: "accounts", type: "boolean", nullable: false, defaultValue: false);
            migrationBuilder.CreateIndex(name: "ix_accounts_unit_id", table: "accounts", column: "unit_id");
            // The column is nullable, so accounts without a unit still satisfy this constraint.
            migrationBuilder.AddForeignKey(name: "fk_accounts_units_unit_id", table: "accounts", column: "unit_id", principalTable: "units", principalColumn: "unit_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key and index depend on unit_id, so they are dropped before the column
            // itself.
            migrationBuilder.DropForeignKey(name: "fk_accounts_units_unit_id", table: "accounts");
            migrationBuilder.DropIndex(name: "ix_accounts_unit_id", table: "accounts");
            migrationBuilder.DropColumn(name: "is_close", table: "accounts");
            migrationBuilder.DropColumn(name: "payments_by", table: "accounts");
            migrationBuilder.DropColumn(name: "proof", table: "accounts");
            migrationBuilder.DropColumn(name: "repeat", table: "accounts");
            migrationBuilder.DropColumn(name: "send_date", table: "accounts");
            migrationBuilder.DropColumn(name: "unit_id", table: "accounts");
            migrationBuilder.DropColumn(name: "verified", table: "accounts");
        }
    }
}
