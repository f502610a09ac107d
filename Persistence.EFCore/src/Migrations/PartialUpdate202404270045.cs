/*
 * An Entity Framework Core migration for the TelnelorContext model. Up adds a nullable
 * RegisteredBy text column to Logs and rewrites LastUpdate on CurrencyTypes rows 1 to 4. Down
 * drops that column and writes back the earlier LastUpdate values. Up runs when applying the
 * migration and Down when rolling it back, so the two must mirror each other.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240427044554_PartialUpdate202404270045")]
    public partial class PartialUpdate202404270045 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing Logs rows need no default and read as null. The
            // annotation sets the MySQL utf8mb4 character set on the longtext column.
            migrationBuilder.AddColumn<string>(
                name: "RegisteredBy",
                table: "Logs",
                type: "longtext",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Changes only LastUpdate on the row with Id 1. If no such row exists, the update
            // affects zero rows. AddTicks counts 100-nanosecond units, so 8630 adds 863
            // microseconds after the milliseconds field.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 341, DateTimeKind.Local).AddTicks(8630));

            // Same single-column update, keyed on Id 2.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 342, DateTimeKind.Local).AddTicks(1089));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 342, DateTimeKind.Local).AddTicks(1102));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 342, DateTimeKind.Local).AddTicks(1104));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any RegisteredBy values written after Up, and rollback
            // cannot recover them.
            migrationBuilder.DropColumn(
                name: "RegisteredBy",
                table: "Logs");

            // Restores the earlier LastUpdate for Id 1, matching the row Up changed.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 33, 0, 548, DateTimeKind.Local).AddTicks(3131));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 33, 0, 548, DateTimeKind.Local).AddTicks(4865));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 33, 0, 548, DateTimeKind.Local).AddTicks(4884));

            // The last of the four restores, for Id 4, which closes the mirror of Up.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 33, 0, 548, DateTimeKind.Local).AddTicks(4888));
        }
    }
}
