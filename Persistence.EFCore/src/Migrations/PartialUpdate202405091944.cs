/*
 * Schema migration that narrows the SetRequestedDate column of ClientInvoiceCancellations from
 * datetime(6) to datetime(0) and rewrites the LastUpdate value of CurrencyTypes rows with Id 1 to
 * 4. Down mirrors Up step for step: it restores datetime(6) and writes a second set of LastUpdate
 * literals to the same four rows. The column stays nullable in both directions.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202405091944 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // At precision 0 the column keeps no fractional seconds, so existing values lose them
            // when it is altered, and Down cannot bring them back.
            migrationBuilder.AlterColumn<DateTime>(
                name: "SetRequestedDate",
                table: "ClientInvoiceCancellations",
                type: "datetime(0)",
                precision: 0,
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "datetime(6)",
                oldNullable: true);

            // Each value is a fixed DateTime literal with DateTimeKind.Local, so every run writes
            // the same value. A tick is 100 nanoseconds, so AddTicks(8369) adds about 0.84 ms
            // beyond the millisecond field.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 44, 52, 115, DateTimeKind.Local).AddTicks(8369));

            // Each UpdateData matches exactly one row by its Id key and changes only the
            // LastUpdate column.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 44, 52, 115, DateTimeKind.Local).AddTicks(9496));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 44, 52, 115, DateTimeKind.Local).AddTicks(9508));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 44, 52, 115, DateTimeKind.Local).AddTicks(9511));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No new precision is given here, so the type string datetime(6) alone sets the six
            // fractional digits; oldPrecision 0 describes the column as Up left it.
            migrationBuilder.AlterColumn<DateTime>(
                name: "SetRequestedDate",
                table: "ClientInvoiceCancellations",
                type: "datetime(6)",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "datetime(0)",
                oldPrecision: 0,
                oldNullable: true);

            // The literals here differ from those in Up, so after a rollback these rows hold these
            // values, not the ones Up wrote.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 22, 40, 339, DateTimeKind.Local).AddTicks(891));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 22, 40, 339, DateTimeKind.Local).AddTicks(2225));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 22, 40, 339, DateTimeKind.Local).AddTicks(2239));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 9, 19, 22, 40, 339, DateTimeKind.Local).AddTicks(2242));
        }
    }
}
