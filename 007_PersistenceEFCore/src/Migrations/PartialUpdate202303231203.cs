using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202303231203 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverts this migration's Up: dropping SupplierInvoices discards every row
            // stored in it, so rolling back loses supplier invoice data rather than preserving it.
            migrationBuilder.DropTable(
                name: "SupplierInvoices");

            // Restores the seeded LastUpdate values for currency types 1 to 4. The values are
            // fixed literals, so each rollback writes the same timestamps. Ticks add
            // sub-millisecond precision: AddTicks(6066) adds 606.6 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 675, DateTimeKind.Local).AddTicks(6066));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(820));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(855));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(861));
        }
    }
}
