/*
 * Migrates the schema by adding three columns to ProjectOperationalData and rewriting the
 * LastUpdate seed value of CurrencyTypes rows 1 to 4. Down reverses both steps, so applying Up and
 * then Down leaves the columns and seed values as they were before.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DataContext.TelnelorContext))]
    [Migration("20240229043014_PartialUpdate202402282329")]
    public partial class PartialUpdate202402282329 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows already in the table get NULL here rather than
            // false.
            migrationBuilder.AddColumn<bool>(
                name: "AuditQA",
                table: "ProjectOperationalData",
                type: "tinyint(1)",
                nullable: true);

            // The column is NOT NULL, so defaultValue 0 gives existing rows a value; without it,
            // adding the column to a table that already has rows would be rejected. decimal(65,30)
            // keeps 30 digits after the point and 35 before it.
            migrationBuilder.AddColumn<decimal>(
                name: "ResultQA",
                table: "ProjectOperationalData",
                type: "decimal(65,30)",
                nullable: false,
                defaultValue: 0m);

            // Precision 0 stores whole seconds only. The column is nullable, so existing rows
            // start with NULL.
            migrationBuilder.AddColumn<DateTime>(
                name: "Updated",
                table: "ProjectOperationalData",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // The new LastUpdate values are fixed literals, so every database that applies this
            // migration gets the same values. AddTicks counts 100-nanosecond units, so
            // AddTicks(3379) adds 337.9 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(3379));

            // The value differs from row 1's only in its ticks.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(4560));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(4580));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 28, 23, 30, 12, 84, DateTimeKind.Local).AddTicks(4583));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the three columns discards any data stored in them.
            migrationBuilder.DropColumn(
                name: "AuditQA",
                table: "ProjectOperationalData");

            migrationBuilder.DropColumn(
                name: "ResultQA",
                table: "ProjectOperationalData");

            migrationBuilder.DropColumn(
                name: "Updated",
                table: "ProjectOperationalData");

            // Down writes the earlier LastUpdate literals back to the same four Ids. This leaves
            // the seed data as the previous migration state expects it.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(3675));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(5209));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(5225));

            // The same restore is applied to row 4, the last row that Up changed.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(5229));
        }
    }
}
