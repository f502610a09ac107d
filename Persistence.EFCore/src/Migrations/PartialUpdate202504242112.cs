/*
 * Adds a nullable PasswordExpiryUtc column to Users and sets new LastUpdate values on
 * CurrencyTypes rows 1 to 4, and Down undoes both. EF Core runs Up when the database moves forward
 * past this migration and Down when it is rolled back. The DbContext attribute binds it to
 * TelnelorContext, and the Migration attribute gives the id that orders it among the other
 * migrations.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20250425011239_PartialUpdate202504242112")]
    /// <inheritdoc />
    public partial class PartialUpdate202504242112 : Migration
    {
        /// <summary>
        /// The column is nullable, so existing Users rows get null and need no default value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Precision 0 stores whole seconds only, so any fractional part of an expiry time is
            // not kept.
            migrationBuilder.AddColumn<DateTime>(
                name: "PasswordExpiryUtc",
                table: "Users",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // Targets the row whose Id is 1. AddTicks adds 100-nanosecond units, so 5343 ticks
            // adds about 0.53 ms to the base time.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5343));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5840));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5844));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5846));
        }

        /// <summary>
        /// Dropping the column discards any expiry values stored since Up ran. The LastUpdate
        /// updates below then write back the earlier values for the same four rows.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "PasswordExpiryUtc",
                table: "Users");

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(1410));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(2044));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(2050));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(2052));
        }
    }
}
