/*
 * Adds a nullable decimal column to ClientInvoiceCancellations and rewrites the LastUpdate
 * timestamp of four CurrencyTypes rows. Down reverses both steps by dropping the column and
 * writing back earlier timestamps for the same rows. Entity Framework Core runs Up when this
 * migration is applied and Down when it is rolled back, and the DbContext attribute ties it to
 * TelnelorContext.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240509215728_PartialUpdate202405091756")]
    public partial class PartialUpdate202405091756 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // decimal(65,30) allows 65 digits in total with 30 after the point, leaving 35 before
            // it; nullable: true lets existing rows stay empty, so no default value is needed.
            migrationBuilder.AddColumn<decimal>(
                name: "SetRequestedDate",
                table: "ClientInvoiceCancellations",
                type: "decimal(65,30)",
                nullable: true);

            // Each UpdateData call finds one row by its Id key and overwrites only its LastUpdate
            // column; the four calls cover Ids 1 to 4, and other rows are not changed.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 17, 57, 26, 239, DateTimeKind.Local).AddTicks(4164));

            // AddTicks counts 100-nanosecond units, so an offset of 5558 ticks adds 555.8
            // microseconds beyond the millisecond field.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 17, 57, 26, 239, DateTimeKind.Local).AddTicks(5558));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 17, 57, 26, 239, DateTimeKind.Local).AddTicks(5572));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 17, 57, 26, 239, DateTimeKind.Local).AddTicks(5574));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column throws away any values stored in it, so rolling back loses that
            // data.
            migrationBuilder.DropColumn(
                name: "SetRequestedDate",
                table: "ClientInvoiceCancellations");

            // These calls set LastUpdate back to earlier timestamps for the same four Ids that Up
            // changed.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 20, 11, 47, 587, DateTimeKind.Local).AddTicks(8843));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 20, 11, 47, 588, DateTimeKind.Local).AddTicks(340));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 20, 11, 47, 588, DateTimeKind.Local).AddTicks(356));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 20, 11, 47, 588, DateTimeKind.Local).AddTicks(360));
        }
    }
}
