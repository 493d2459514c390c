using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace SOLRITRA.GrpcService.Migrations
{
    /// <inheritdoc />
    public partial class Initial : Migration
    {
    }
}
