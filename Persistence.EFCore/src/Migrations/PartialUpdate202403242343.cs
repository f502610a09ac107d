/*
 * Defines an Entity Framework Core migration bound to TelnelorContext. Up adds a nullable
 * ApprovedDate column to Projects and writes a fixed LastUpdate timestamp into four CurrencyTypes
 * rows. Down drops that column and writes a different fixed timestamp into the same rows. EF Core
 * runs Up when the migration is applied and Down when it is reverted, so each Down step pairs with
 * an Up step.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240325034354_PartialUpdate202403242343")]
    public partial class PartialUpdate202403242343 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing Projects rows stay valid without a default
            // value. datetime(6) is a MySQL-style column type that stores microsecond precision.
            migrationBuilder.AddColumn<DateTime>(
                name: "ApprovedDate",
                table: "Projects",
                type: "datetime(6)",
                nullable: true);

            // Each UpdateData call finds the row whose Id equals keyValue and overwrites only its
            // LastUpdate column. The AddTicks offset gives each row a distinct sub-millisecond
            // value; for example, 4980 ticks is 498 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(3986));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(4980));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(4991));

            // This migration touches no CurrencyTypes rows with an Id outside 1 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 3, 24, 23, 43, 51, 750, DateTimeKind.Local).AddTicks(4994));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any ApprovedDate values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "ApprovedDate",
                table: "Projects");

            // Down writes its own set of constant timestamps rather than reading back the values
            // that Up replaced.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(8418));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(9765));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(9779));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 29, 23, 53, 42, 144, DateTimeKind.Local).AddTicks(9783));
        }
    }
}
