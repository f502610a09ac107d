/*
 * Schema migration that adds an optional NameWd column to Projects and rewrites the LastUpdate
 * value of the CurrencyTypes rows with Id 1 to 4. The DbContext and Migration attributes bind it
 * to TelnelorContext and give the identifier that orders it among migrations. Up applies both
 * changes, and Down undoes them for the same column and the same four keys.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230301060632_PartialUpdate20230301")]
    public partial class PartialUpdate20230301 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Projects rows need no value when the column is added. The
            // annotation gives the column MySQL's utf8mb4 character set, which holds any Unicode
            // character, including four-byte ones.
            migrationBuilder.AddColumn<string>(
                name: "NameWd",
                table: "Projects",
                type: "varchar(150)",
                maxLength: 150,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each value is a local-kind DateTime plus extra ticks. One tick is 100 ns, so
            // AddTicks(4413) adds about 0.44 ms beyond the 702 ms field.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(4413));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(6035));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(6050));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(6054));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any NameWd values written since Up ran.
            migrationBuilder.DropColumn(
                name: "NameWd",
                table: "Projects");

            // These values differ from those in Up, so running Up and then Down returns each row's
            // LastUpdate to its earlier time rather than keeping the newer one.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 120, DateTimeKind.Local).AddTicks(9221));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 121, DateTimeKind.Local).AddTicks(712));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 121, DateTimeKind.Local).AddTicks(727));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 26, 23, 22, 21, 121, DateTimeKind.Local).AddTicks(730));
        }
    }
}
