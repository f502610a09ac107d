using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Metadata;

namespace Persistence.EFCore.Migrations {
    [DbContext(typeof(DataContext.TelnelorContext))]
    [Migration("20241214191640_PartialUpdate202412141416")]
    public partial class PartialUpdate202412141416 :
        Migration {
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
