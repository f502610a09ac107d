/*
 * Migration that rewrites only the LastUpdate column of the four CurrencyTypes rows with Id 1 to 4
 * and leaves every other column alone. Up writes one set of fixed timestamps and Down writes back
 * an earlier set, so applying and then reverting returns those rows to their prior values. The
 * attributes bind it to TelnelorContext and give the identifier EF Core uses to order and record
 * it.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240117041614_PartialUpdate202401162302")]
    public partial class PartialUpdate202401162302 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Millisecond 180 plus AddTicks(9283) gives 180.9283 ms, since one tick is 100 ns.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 16, 12, 180, DateTimeKind.Local).AddTicks(9283));

            // Each call matches one row by its Id, so the four updates are independent and their
            // order does not matter.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 16, 12, 181, DateTimeKind.Local).AddTicks(280));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 16, 12, 181, DateTimeKind.Local).AddTicks(293));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 16, 12, 181, DateTimeKind.Local).AddTicks(295));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down restores the earlier LastUpdate for the same Ids; 968 ms plus AddTicks(1860) is
            // 968.1860 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(1860));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(3012));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(3028));

            // Down must cover every Id that Up changed, or reverting would leave that row with
            // Up's timestamp.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(3031));
        }
    }
}
