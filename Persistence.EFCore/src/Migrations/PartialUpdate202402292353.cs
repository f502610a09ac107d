/*
 * Moves the schema and seed data of TelnelorContext forward one step with Entity Framework Core,
 * and the Migration attribute's ID sets its place in the migration order. Up raises the scale of
 * ResultQA in ProjectOperationalData from 2 to 4 at the same precision of 6. It also rewrites
 * LastUpdate on four CurrencyTypes rows. Down undoes both steps in the same order with the earlier
 * values.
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
    [Migration("20240301045344_PartialUpdate202402292353")]
    public partial class PartialUpdate202402292353 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Precision stays 6, so two more fraction digits leave only two integer digits. The
            // largest value drops from 9999.99 to 99.9999, and stored values of 100 or more do not
            // fit the new type.
            migrationBuilder.AlterColumn<decimal>(
                name: "ResultQA",
                table: "ProjectOperationalData",
                type: "decimal(6,4)",
                precision: 6,
                scale: 4,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(6,2)",
                oldPrecision: 6,
                oldScale: 2);

            // Sets LastUpdate on the row with Id 1. AddTicks adds sub-millisecond time: one tick
            // is 100 ns, so 8418 ticks add 0.8418 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(8418));

            // Same update for Id 2. Each row gets its own timestamp, which differs from the others
            // only in the tick offset.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(9765));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(9779));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(9783));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Going back to scale 2 leaves room for only two fraction digits, so a value such as
            // 12.3456 cannot keep its last two digits.
            migrationBuilder.AlterColumn<decimal>(
                name: "ResultQA",
                table: "ProjectOperationalData",
                type: "decimal(6,2)",
                precision: 6,
                scale: 2,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(6,4)",
                oldPrecision: 6,
                oldScale: 4);

            // Puts back the LastUpdate value that Up replaced for Id 1. The next three calls do
            // the same for Ids 2 to 4.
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
    }
}
