/*
 * Entity Framework Core migration that changes the Recognizances table and reseeds CurrencyTypes.
 * Up makes ApprovedDate nullable, adds two required exchange-rate columns and rewrites the
 * LastUpdate value of CurrencyTypes rows 1 to 4. Down drops those columns, makes ApprovedDate
 * required again and writes the earlier LastUpdate values back. Its place in the apply order comes
 * from the migration id.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <summary>
    /// Binds this migration to TelnelorContext; the migration id fixes its place in the apply
    /// order.
    /// </summary>
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221228193213_PartialUpdate202212281431")]
    public class PartialUpdate202212281431 : Migration
    {
        /// <summary>
        /// Runs the schema changes first and the data updates after, so each row update runs
        /// against the finished schema.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only nullability changes here, because the type and precision match their old
            // values. Existing dates are kept, and new rows may leave ApprovedDate empty.
            migrationBuilder.AlterColumn<DateTime>(
                name: "ApprovedDate",
                table: "Recognizances",
                type: "datetime(0)",
                precision: 0,
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "datetime(0)",
                oldPrecision: 0);

            // The column is required, so the default of 0 gives every existing row a value. With
            // decimal(18,8), 8 of the 18 digits sit after the point, which leaves at most 10
            // before it.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMxn",
                table: "Recognizances",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // Same shape and default as the MXN column, so existing rows start at 0 here as well.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "Recognizances",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // Each update targets a single row by Id. AddTicks adds 100-nanosecond ticks past the
            // millisecond, so each seeded timestamp differs slightly from the others.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(4062));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(5313));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(5333));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(5336));
        }

        /// <summary>
        /// Reverses Up, dropping the added columns first. Any exchange rates stored in those
        /// columns are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ExchangeRateMxn",
                table: "Recognizances");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "Recognizances");

            // Makes ApprovedDate required again and supplies the minimum DateTime value as the
            // column default.
            migrationBuilder.AlterColumn<DateTime>(
                name: "ApprovedDate",
                table: "Recognizances",
                type: "datetime(0)",
                precision: 0,
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                oldClrType: typeof(DateTime),
                oldType: "datetime(0)",
                oldPrecision: 0,
                oldNullable: true);

            // Writes back the LastUpdate values that rows 1 to 4 held before Up ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(5174));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(6407));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(6428));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(6432));
        }
    }
}
