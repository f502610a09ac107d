/*
 * Adds two nullable date-time columns to the Suppliers table and overwrites LastUpdate on the
 * CurrencyTypes rows with Id 1 to 4. Down mirrors Up: it drops both columns and writes earlier
 * timestamps back into those same four rows. The Migration attribute's id string is what Entity
 * Framework Core uses to order this migration among the others for TelnelorContext.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20250507232215_PartialUpdate202405071922")]
    public partial class PartialUpdate202405071922 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing supplier rows get NULL and need no default
            // value. datetime(0) with precision 0 keeps whole seconds only, so any fractional part
            // is dropped when a value is stored.
            migrationBuilder.AddColumn<DateTime>(
                name: "DocumentsLastUpdated",
                table: "Suppliers",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // This column has the same shape as DocumentsLastUpdated, and the two additions do not
            // depend on each other.
            migrationBuilder.AddColumn<DateTime>(
                name: "RepseExpiryDate",
                table: "Suppliers",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // Each UpdateData call changes only the LastUpdate column of the single row whose Id
            // equals keyValue. AddTicks adds 100 ns units, so 7813 ticks add about 0.78 ms after
            // the 902 ms part.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 7, 19, 22, 13, 902, DateTimeKind.Local).AddTicks(7813));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 7, 19, 22, 13, 902, DateTimeKind.Local).AddTicks(8359));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 7, 19, 22, 13, 902, DateTimeKind.Local).AddTicks(8364));

            // The four values differ only in their tick offsets, so the rows end up within a
            // fraction of a millisecond of each other.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 7, 19, 22, 13, 902, DateTimeKind.Local).AddTicks(8366));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards any values stored in them, and running Up again
            // re-adds them empty.
            migrationBuilder.DropColumn(
                name: "DocumentsLastUpdated",
                table: "Suppliers");

            migrationBuilder.DropColumn(
                name: "RepseExpiryDate",
                table: "Suppliers");

            // These calls put back the earlier LastUpdate values for the same four Ids that Up
            // changed.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6470));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6931));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6936));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6937));
        }
    }
}
