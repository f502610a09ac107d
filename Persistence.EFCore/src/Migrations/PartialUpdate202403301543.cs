/*
 * Changes the Hours column of ManHoursDetails from a small unsigned integer to a two-decimal
 * number, and sets new LastUpdate values on CurrencyTypes rows 1 to 4. Up applies both changes and
 * Down undoes them, writing back the earlier column type and timestamps. EF Core runs this class
 * as one migration step against the database of TelnelorContext.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <summary>
    /// Binds this migration to TelnelorContext, so it only runs against that context's database.
    /// </summary>
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240330194401_PartialUpdate202403301543")]
    public partial class PartialUpdate202403301543 : Migration
    {
        /// <summary>
        /// The column change runs first, then the four row updates; the updates touch only
        /// CurrencyTypes, so their order does not depend on the Hours change.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // decimal(6,2) keeps two digits after the point and four before it, so Hours can now
            // hold 0.5 or 7.25, up to 9999.99, where the old unsigned tinyint held whole numbers
            // from 0 to 255.
            migrationBuilder.AlterColumn<decimal>(
                name: "Hours",
                table: "ManHoursDetails",
                type: "decimal(6,2)",
                precision: 6,
                scale: 2,
                nullable: false,
                oldClrType: typeof(byte),
                oldType: "tinyint unsigned",
                oldMaxLength: 3);

            // AddTicks counts 100-nanosecond units, so 5406 ticks adds 540.6 microseconds to the
            // millisecond value given before it.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(5406));

            // Each row update is keyed on a single Id; a row with that Id that is missing leaves
            // nothing to change.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(7676));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(7697));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(7701));
        }

        /// <summary>
        /// Restores the exact state before Up, in the same order: the column type first, then the
        /// timestamps.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Hours values with a fractional part or above 255 do not fit the restored unsigned
            // tinyint.
            migrationBuilder.AlterColumn<byte>(
                name: "Hours",
                table: "ManHoursDetails",
                type: "tinyint unsigned",
                maxLength: 3,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(6,2)",
                oldPrecision: 6,
                oldScale: 2);

            // These are the earlier LastUpdate values, so rows 1 to 4 get back the timestamps they
            // held before Up.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(3986));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(4980));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(4991));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(4994));
        }
    }
}
