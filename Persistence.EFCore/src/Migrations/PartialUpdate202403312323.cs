/*
 * Changes the database schema and seed data as an EF Core migration. Up widens
 * FinancialReportSection3MarkupValue in ClientInvoiceMasters from four to six decimal places and
 * rewrites LastUpdate on CurrencyTypes rows 1 to 4. Down reverses both steps, so the two methods
 * must stay mirror images. The attributes bind the migration to TelnelorContext and give it the
 * identifier EF Core uses to order it and record that it was applied.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations;

[DbContext(typeof(TelnelorContext))]
[Migration("20240401032419_PartialUpdate202403312323")]
public partial class PartialUpdate202403312323 : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Precision stays 18 while scale rises to 6, so the integer part shrinks from 14 digits to
        // 12. For example, 1234567890123.5 has 13 integer digits: it fits decimal(18,4) but not
        // decimal(18,6).
        migrationBuilder.AlterColumn<decimal>(
            name: "FinancialReportSection3MarkupValue",
            table: "ClientInvoiceMasters",
            type: "decimal(18,6)",
            precision: 18,
            scale: 6,
            oldClrType: typeof(decimal),
            oldType: "decimal(18,4)",
            oldPrecision: 18,
            oldScale: 4);

        // Each UpdateData sets one column on the single row whose Id matches keyValue. AddTicks
        // adds 100-nanosecond steps, so the four rows differ only below the millisecond.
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

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Going back to scale 4 drops any digits written past the fourth decimal place while the
        // column was at scale 6.
        migrationBuilder.AlterColumn<decimal>(
            name: "FinancialReportSection3MarkupValue",
            table: "ClientInvoiceMasters",
            type: "decimal(18,4)",
            precision: 18,
            scale: 4,
            oldClrType: typeof(decimal),
            oldType: "decimal(18,6)",
            oldPrecision: 18,
            oldScale: 6);

        // These calls put back the LastUpdate values the rows held before Up ran, with the same
        // per-row tick offsets.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(5406));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(7676));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(7697));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2024, 3, 30, 15, 43, 57, 388, DateTimeKind.Local).AddTicks(7701));
    }
}
