/*
 * Adds a required decimal Quantity column to ClientInvoiceDetails and rewrites the LastUpdate
 * timestamp of the CurrencyTypes rows with Id 1 to 4. Down drops the column and puts back other
 * fixed LastUpdate values for the same four rows, so the two methods mirror each other. The
 * Migration attribute's id sets the order in which EF Core applies this migration for
 * TelnelorContext.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230628024345_PartialUpdate202306272243")]
    public partial class PartialUpdate202306272243 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows get the default of 1, which lets a NOT NULL column be added to a table
            // that already holds data. decimal(18,4) keeps four decimal places, so 2.5 is stored
            // as 2.5000.
            migrationBuilder.AddColumn<decimal>(
                name: "Quantity",
                table: "ClientInvoiceDetails",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 1m);

            // Each row is updated by its own Id with a constant timestamp. AddTicks adds
            // 100-nanosecond units below the millisecond, so 2093 ticks add 209.3 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 6, 27, 22, 43, 43, 231, DateTimeKind.Local).AddTicks(2093));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 6, 27, 22, 43, 43, 231, DateTimeKind.Local).AddTicks(3322));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 6, 27, 22, 43, 43, 231, DateTimeKind.Local).AddTicks(3348));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 6, 27, 22, 43, 43, 231, DateTimeKind.Local).AddTicks(3352));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored quantity. Running Up again sets all rows
            // back to 1.
            migrationBuilder.DropColumn(
                name: "Quantity",
                table: "ClientInvoiceDetails");

            // These are the LastUpdate values Down writes back for the same four Ids that Up
            // changed.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 910, DateTimeKind.Local).AddTicks(9522));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 911, DateTimeKind.Local).AddTicks(523));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 911, DateTimeKind.Local).AddTicks(536));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 911, DateTimeKind.Local).AddTicks(539));
        }
    }
}
