using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240429022003_PartialUpdate202404282219")]
    public partial class PartialUpdate202404282219 : Migration
    {
        /// <summary>
        /// The column change runs first and the currency updates after it; neither step reads the
        /// other's data.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Raising the scale from 4 to 6 while keeping precision 18 shrinks the integer part
            // from 14 digits to 12, so any stored value of 10^12 or more no longer fits the new
            // type.
            migrationBuilder.AlterColumn<decimal>(
                name: "Percent",
                table: "ManHoursPeriods",
                type: "decimal(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                defaultValue: 0.43m,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,4)",
                oldPrecision: 18,
                oldScale: 4,
                oldDefaultValue: 0.43m);

            // The seeded rows are matched by Id alone, so a row whose Id has been removed or
            // changed is left untouched. AddTicks adds sub-millisecond time: 764 ticks is 76.4
            // microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(764));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(3939));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(3956));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(3960));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Narrowing back to scale 4 drops the last two decimals of every stored value, so
            // 0.123456 is held as about 0.1235, and the lost digits do not return on a later Up.
            migrationBuilder.AlterColumn<decimal>(
                name: "Percent",
                table: "ManHoursPeriods",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0.43m,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,6)",
                oldPrecision: 18,
                oldScale: 6,
                oldDefaultValue: 0.43m);

            // These values mirror the seeding that Up replaced, so that after rollback the model
            // snapshot and the stored rows agree again.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 36, DateTimeKind.Local).AddTicks(8612));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 37, DateTimeKind.Local).AddTicks(2034));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 37, DateTimeKind.Local).AddTicks(2053));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 37, DateTimeKind.Local).AddTicks(2056));
        }
    }
}
