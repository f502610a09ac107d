/*
 * Adds two optional whole-second date columns to ProjectSupplierLegalDocuments and rewrites the
 * LastUpdate value of the CurrencyTypes rows keyed 1 to 4. Up applies both changes. Down drops the
 * columns and restores the earlier LastUpdate values, so it discards anything stored in the new
 * columns. The attributes bind the migration to TelnelorContext and give the identifier that EF
 * Core sorts migrations by and records once this one is applied.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240805034330_PartialUpdate202408042343")]
    public partial class PartialUpdate202408042343 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get NULL and need no default; datetime(0) with precision
            // 0 stores whole seconds and drops any fractional part.
            migrationBuilder.AddColumn<DateTime>(
                name: "EstimatedEndDate",
                table: "ProjectSupplierLegalDocuments",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // Same shape as the end-date column; nothing in the schema requires the start to come
            // before the end.
            migrationBuilder.AddColumn<DateTime>(
                name: "EstimatedStartDate",
                table: "ProjectSupplierLegalDocuments",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // Each UpdateData call matches one row by Id and sets only LastUpdate; AddTicks counts
            // 100-nanosecond units, so AddTicks(8108) adds 810.8 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 23, 43, 29, 467, DateTimeKind.Local).AddTicks(8108));

            // Touches only the row with Id 2; if no such row exists, the update changes nothing.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 23, 43, 29, 467, DateTimeKind.Local).AddTicks(8603));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 23, 43, 29, 467, DateTimeKind.Local).AddTicks(8608));

            // Last of the four seeded rows; other CurrencyTypes rows keep their LastUpdate.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 23, 43, 29, 467, DateTimeKind.Local).AddTicks(8609));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes every value stored in it, and Up adds it back empty.
            migrationBuilder.DropColumn(
                name: "EstimatedEndDate",
                table: "ProjectSupplierLegalDocuments");

            // The two drops don't depend on each other, so their order has no effect.
            migrationBuilder.DropColumn(
                name: "EstimatedStartDate",
                table: "ProjectSupplierLegalDocuments");

            // Puts back the LastUpdate value row 1 had before Up ran, using the same key match as
            // in Up.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 491, DateTimeKind.Local).AddTicks(9860));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 492, DateTimeKind.Local).AddTicks(434));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 492, DateTimeKind.Local).AddTicks(440));

            // Restores row 4, the last of the four, so after Down all of rows 1 to 4 match their
            // state before Up.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 492, DateTimeKind.Local).AddTicks(442));
        }
    }
}
