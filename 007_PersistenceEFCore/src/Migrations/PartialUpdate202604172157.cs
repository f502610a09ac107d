using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
namespace Persistence.EFCore.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Persistence.EFCore.DataContext;
    
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20260418015743_PartialUpdate202604172157")]
    public partial class PartialUpdate202604172157 : Microsoft.EntityFrameworkCore.Migrations.Migration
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
