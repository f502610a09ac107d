using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240401034018_PartialUpdate202403312339")]
    public partial class PartialUpdate202403312339 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<decimal>(
                name: "FinancialReportSection3MarkupValue",
                table: "ClientInvoiceMasters",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local).AddTicks(6184));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local).AddTicks(7398));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local).AddTicks(7413));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local).AddTicks(7416));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<decimal>(
                name: "FinancialReportSection3MarkupValue",
                table: "ClientInvoiceMasters",
                type: "decimal(18,6)",
                precision: 18,
                scale: 6,
                oldClrType: typeof(decimal),
                oldType: "decimal(18,8)",
                oldPrecision: 18,
                oldScale: 8);

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 24, 17, 38, DateTimeKind.Local).AddTicks(2104));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 24, 17, 38, DateTimeKind.Local).AddTicks(3383));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 24, 17, 38, DateTimeKind.Local).AddTicks(3395));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 31, 23, 24, 17, 38, DateTimeKind.Local).AddTicks(3398));
        }
    }
}
