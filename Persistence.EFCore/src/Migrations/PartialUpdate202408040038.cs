/*
 * Defines an Entity Framework Core migration that adds a nullable boolean PreviouslyWithCW column
 * to Clients and rewrites the LastUpdate value of the CurrencyTypes rows with Id 1 to 4. Up
 * applies both changes. Down drops the column and writes back the earlier LastUpdate values, so
 * running Down after Up restores the prior schema and those four row values.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240804043849_PartialUpdate202408040038")]
    public partial class PartialUpdate202408040038 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, the column needs no default: existing Clients rows get null. It is
            // stored with the tinyint(1) type given here.
            migrationBuilder.AddColumn<bool>(
                name: "PreviouslyWithCW",
                table: "Clients",
                type: "tinyint(1)",
                nullable: true);

            // Each tick is 100 nanoseconds, so AddTicks(9860) adds 0.986 ms beyond the stated
            // milliseconds. DateTimeKind.Local marks the value as local time.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)1,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 491, DateTimeKind.Local).AddTicks(9860));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)2,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 492, DateTimeKind.Local).AddTicks(434));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)3,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 492, DateTimeKind.Local).AddTicks(440));

            // Id 4 is the last row this migration touches.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)4,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 4, 0, 38, 48, 492, DateTimeKind.Local).AddTicks(442));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values written to it since Up ran.
            migrationBuilder.DropColumn(
                name: "PreviouslyWithCW",
                table: "Clients");

            // Writes back the LastUpdate values that Up replaced, one call per Id, using the same
            // keys as Up.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)1,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 638, DateTimeKind.Local).AddTicks(9572));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)2,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 639, DateTimeKind.Local).AddTicks(10));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)3,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 639, DateTimeKind.Local).AddTicks(14));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: (byte)4,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 639, DateTimeKind.Local).AddTicks(16));
        }
    }
}
