/*
 * Adds three fixed rows to the Profiles table with ids 12, 13 and 14, and Down deletes those same
 * ids, so other profile rows are left alone.
 */
using Microsoft.EntityFrameworkCore.Migrations;
namespace Persistence.EFCore.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Persistence.EFCore.DataContext;

    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20261213132603_PartialUpdate202612131326")]
    public partial class PartialUpdate202612131326 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Ids are given explicitly rather than generated, so that Down can target exactly
            // these rows by key.
            migrationBuilder.InsertData(
                table: "Profiles",
                columns: new[] { "Id", "Description", "ShortName" },
                values: new object[,]
                {
                    { 12, "Registro de Horas Hombre", "Register_HH" },
                    { 13, "NORVATEC Financial Controller", "NORVATEC_Financial_Controller" },
                    { 14, "Consulting", "Consulting" }
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes Up row by row, matching on Id alone, so these rows are removed even if their
            // other columns were edited after seeding.
            migrationBuilder.DeleteData(
                table: "Profiles",
                keyColumn: "Id",
                keyValue: 12);

            migrationBuilder.DeleteData(
                table: "Profiles",
                keyColumn: "Id",
                keyValue: 13);

            migrationBuilder.DeleteData(
                table: "Profiles",
                keyColumn: "Id",
                keyValue: 14);
        }
    }
}
