/*
 * Adds a required decimal column ExchangeRateUsd to RecognizanceCancellations and rewrites the
 * LastUpdate value of the CurrencyTypes rows with Id 1 to 4. EF Core runs Up when it applies this
 * migration against TelnelorContext and Down when it reverts it. Down drops the column and puts
 * back the earlier LastUpdate values.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230204065441_PartialUpdate202302040154")]
    public partial class PartialUpdate202302040154 : Migration
    {
        /// <summary>
        /// Up adds the column first, then updates the seed rows; the two steps touch separate
        /// tables.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows already in the table get 0, because the column does not allow nulls. With
            // precision 18 and scale 8, a value can have up to 10 digits before the decimal point
            // and 8 after it.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "RecognizanceCancellations",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // Each row is matched by its Id key. The value is a local-kind DateTime plus extra
            // ticks; for example, AddTicks(3792) adds 379.2 microseconds, so the timestamps differ
            // slightly from row to row.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(3792));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(5586));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(5609));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(5624));
        }

        /// <summary>
        /// Dropping the column deletes any exchange rates stored in it, so reverting this migration
        /// loses that data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "RecognizanceCancellations");

            // These calls restore the LastUpdate values that each row held before Up ran, keyed by
            // the same Ids as in Up.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(2948));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(4015));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(4030));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(4033));
        }
    }
}
