using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    using global::Persistence.EFCore.DataContext;

    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;

    using Pomelo.EntityFrameworkCore.MySql.Metadata;

    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230426013000_PartialUpdate202304252130")]
    public partial class PartialUpdate202304252130 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

    }
}
