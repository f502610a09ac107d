/*
 * An Entity Framework Core migration for a MySQL database that adds three nullable columns to
 * ProjectClientLegalDocuments and rewrites the LastUpdate value of four seeded CurrencyTypes rows.
 * Down drops those columns and puts back the LastUpdate values that Up replaced, so applying Up
 * and then Down returns the schema to its earlier shape.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20250813202711_PartialUpdate202508131626")]
    public partial class PartialUpdate202508131626 : Migration
    {
        /// <summary>
        /// The new columns are nullable, so existing rows simply get NULL and no default value or
        /// backfill step is needed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is varchar(255) with the utf8mb4 character set. In MySQL that set can use
            // up to four bytes per character, so the 255 limit counts characters, not bytes.
            migrationBuilder.AddColumn<string>(
                name: "QPersons",
                table: "ProjectClientLegalDocuments",
                type: "varchar(255)",
                maxLength: 255,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // The datetime(0) type with precision 0 stores whole seconds only. Any fractional part
            // of a value written here is not kept.
            migrationBuilder.AddColumn<DateTime>(
                name: "ScopeEndDate",
                table: "ProjectClientLegalDocuments",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "ScopeStartDate",
                table: "ProjectClientLegalDocuments",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // Each UpdateData call targets one row by its Id, for Ids 1 to 4. AddTicks adds
            // sub-millisecond precision in 100-nanosecond ticks, so AddTicks(4475) adds 447.5
            // microseconds to the millisecond value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(4475));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(5088));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(5093));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(5095));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a column discards any data already stored in it, so rolling back loses
            // values written since Up ran.
            migrationBuilder.DropColumn(
                name: "QPersons",
                table: "ProjectClientLegalDocuments");

            migrationBuilder.DropColumn(
                name: "ScopeEndDate",
                table: "ProjectClientLegalDocuments");

            migrationBuilder.DropColumn(
                name: "ScopeStartDate",
                table: "ProjectClientLegalDocuments");

            // These calls write back the LastUpdate values that Up overwrote, one row per Id,
            // matching Up's four rows.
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

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 7, 19, 22, 13, 902, DateTimeKind.Local).AddTicks(8366));
        }
    }
}
