/*
 * Applies one schema step to a MySQL database through Entity Framework Core with the Pomelo
 * provider. Up removes the CurrentStatus column from ProjectOperationalData and rewrites
 * LastUpdate on the CurrencyTypes rows with Id 1 to 4. Down reverses both steps: it re-adds the
 * column and puts back the earlier LastUpdate values. The Migration attribute's id orders this
 * step among the context's migrations, and the DbContext attribute ties it to TelnelorContext.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Pomelo.EntityFrameworkCore.MySql.Metadata;
#pragma warning disable CA1814

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230802015829_PartialUpdate202308012156")]
    public partial class PartialUpdate202308012156 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it, so running Down afterwards
            // brings the column back with null in each row.
            migrationBuilder.DropColumn(
                name: "CurrentStatus",
                table: "ProjectOperationalData");

            // Each seeded currency row is matched by its Id key and gets a Local-kind literal
            // timestamp. AddTicks adds sub-millisecond precision: 577 ticks of 100 nanoseconds
            // each add 57.7 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 8, 1, 21, 58, 26, 977, DateTimeKind.Local).AddTicks(577));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 8, 1, 21, 58, 26, 977, DateTimeKind.Local).AddTicks(1758));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 8, 1, 21, 58, 26, 977, DateTimeKind.Local).AddTicks(1774));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 8, 1, 21, 58, 26, 977, DateTimeKind.Local).AddTicks(1779));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Restores the column as nullable varchar(50) with the utf8mb4 character set, so
            // existing rows take it without needing a default value.
            migrationBuilder.AddColumn<string>(
                name: "CurrentStatus",
                table: "ProjectOperationalData",
                type: "varchar(50)",
                maxLength: 50,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Puts back, for Id 1 to 4 in turn, the LastUpdate values that Up overwrote.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 7, 28, 21, 27, 42, 95, DateTimeKind.Local).AddTicks(8850));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 7, 28, 21, 27, 42, 95, DateTimeKind.Local).AddTicks(9794));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 7, 28, 21, 27, 42, 95, DateTimeKind.Local).AddTicks(9805));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 7, 28, 21, 27, 42, 95, DateTimeKind.Local).AddTicks(9809));
        }
    }
}
