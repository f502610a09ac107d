/*
 * An EF Core migration that adds a nullable BusinessUnit text column to ManHoursDetails and
 * rewrites the LastUpdate value of the CurrencyTypes rows with Id 1 to 4. Down drops that column
 * and puts the LastUpdate values set in Down back on the same four rows.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202302262322 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in ManHoursDetails take null and no default value is
            // needed; the MySql:CharSet annotation only takes effect with a MySQL provider.
            migrationBuilder.AddColumn<string>(
                name: "BusinessUnit",
                table: "ManHoursDetails",
                type: "varchar(150)",
                maxLength: 150,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Changes only LastUpdate on the row keyed by Id 1; AddTicks adds time below one
            // millisecond, at 100 nanoseconds per tick.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 120, DateTimeKind.Local).AddTicks(9221));

            // Same single-column update for the row with Id 2.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 121, DateTimeKind.Local).AddTicks(712));

            // Same single-column update for the row with Id 3.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 121, DateTimeKind.Local).AddTicks(727));

            // Same single-column update for the row with Id 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 121, DateTimeKind.Local).AddTicks(730));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any BusinessUnit values written after Up ran are lost when the column is dropped.
            migrationBuilder.DropColumn(
                name: "BusinessUnit",
                table: "ManHoursDetails");

            // Writes the LastUpdate values set in Down back to rows 1 to 4, each matched by its
            // Id.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 23, 17, 47, 56, 940, DateTimeKind.Local).AddTicks(1896));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 23, 17, 47, 56, 940, DateTimeKind.Local).AddTicks(4407));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 23, 17, 47, 56, 940, DateTimeKind.Local).AddTicks(4438));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 23, 17, 47, 56, 940, DateTimeKind.Local).AddTicks(4443));
        }
    }
}
