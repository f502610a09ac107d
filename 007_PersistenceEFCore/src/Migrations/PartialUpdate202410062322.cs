using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202410062322 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses the Up step of this migration. Dropping ClientInvoicePayments removes
            // every payment row it holds, so rolling back loses that data for good.
            migrationBuilder.DropTable(
                name: "ClientInvoicePayments");

            // These values put back the LastUpdate stamps from the earlier model snapshot.
            // DateTimeKind.Local only tags the value, and AddTicks adds sub-millisecond precision.
            // For example, 9262 ticks is 0.9262 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9262));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9671));

            // Ids 1 to 4 are the four seeded currency rows. Each one has its own tick value, so
            // restore each row separately.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9674));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9676));
        }
    }
}
