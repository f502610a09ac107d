/*
 * Narrows ProjectOperationalData.ResultQA from decimal(65,30) to decimal(6,2) and rewrites the
 * LastUpdate seed value of CurrencyTypes rows with Id 1 to 4. Down reverses both steps: it widens
 * the column again and puts back the earlier timestamps for the same four rows. The Migration
 * attribute's identifier sets where this runs in the migration sequence.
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
    [Migration("20240301035104_PartialUpdate202402292250")]
    public partial class PartialUpdate202402292250 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Precision 6 with scale 2 leaves four digits before the point, so the column holds at
            // most 9999.99 in magnitude. Stored values with more integer digits cannot fit after
            // this change, and the column stays non-nullable.
            migrationBuilder.AlterColumn<decimal>(
                name: "ResultQA",
                table: "ProjectOperationalData",
                type: "decimal(6,2)",
                precision: 6,
                scale: 2,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(65,30)",
                oldNullable: false);

            // Each UpdateData call finds one row by its Id key and sets only LastUpdate. AddTicks
            // adds detail below a millisecond, since one tick is 100 nanoseconds: 8375 ticks add
            // 0.8375 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 22, 51, 2, 462, DateTimeKind.Local).AddTicks(8375));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 22, 51, 2, 462, DateTimeKind.Local).AddTicks(9546));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 22, 51, 2, 462, DateTimeKind.Local).AddTicks(9559));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 22, 51, 2, 462, DateTimeKind.Local).AddTicks(9562));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // oldPrecision and oldScale describe the decimal(6,2) column that Up produced.
            // Widening to decimal(65,30) keeps every value the narrowed column could hold.
            migrationBuilder.AlterColumn<decimal>(
                name: "ResultQA",
                table: "ProjectOperationalData",
                type: "decimal(65,30)",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(6,2)",
                oldPrecision: 6,
                oldScale: 2,
                oldNullable: false);

            // Puts back the earlier LastUpdate value for row 1, as the three calls after it do for
            // rows 2 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(3379));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(4560));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(4580));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(4583));
        }
    }
}
