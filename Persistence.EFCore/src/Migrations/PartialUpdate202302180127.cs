/*
 * Schema migration for the TelnelorContext model, run by the EF Core migrations runner rather than
 * by application code. Up adds a required text column to TelnelorUnits and writes fixed LastUpdate
 * values to the CurrencyTypes rows with Id 1 to 4. Down drops that column and writes a different
 * set of fixed LastUpdate values to the same four rows.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Metadata;
#pragma warning disable CS8618

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230218062751_PartialUpdate202302180127")]
    public partial class PartialUpdate202302180127 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows get "OTRO" in the new non-null column, so adding the column does not
            // fail on a populated table; the varchar type and utf8mb4 charset annotation are
            // MySQL-specific.
            migrationBuilder.AddColumn<string>(
                name: "SimpleViewName",
                table: "TelnelorUnits",
                type: "varchar(50)",
                maxLength: 50,
                nullable: false,
                defaultValue: "OTRO")
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each value is a fixed local DateTime plus a tick offset, and one tick is 100 ns, so
            // AddTicks(8286) adds about 0.83 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 18, 1, 27, 48, 870, DateTimeKind.Local).AddTicks(8286));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 18, 1, 27, 48, 870, DateTimeKind.Local).AddTicks(9422));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 18, 1, 27, 48, 870, DateTimeKind.Local).AddTicks(9436));

            // The four updates are independent statements keyed only by Id.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 18, 1, 27, 48, 870, DateTimeKind.Local).AddTicks(9440));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses every value stored in it; reapplying Up refills existing
            // rows with the default.
            migrationBuilder.DropColumn(
                name: "SimpleViewName",
                table: "TelnelorUnits");

            // Down writes its own fixed timestamps instead of reading what was there before Up, so
            // any LastUpdate change made after Up ran is overwritten.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 15, 17, 29, 8, 559, DateTimeKind.Local).AddTicks(514));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 15, 17, 29, 8, 559, DateTimeKind.Local).AddTicks(2714));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 15, 17, 29, 8, 559, DateTimeKind.Local).AddTicks(2791));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 15, 17, 29, 8, 559, DateTimeKind.Local).AddTicks(2796));
        }
    }
}
