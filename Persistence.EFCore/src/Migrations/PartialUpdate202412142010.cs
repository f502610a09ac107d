/*
 * Adds a nullable text column named Action to the CurrencyTypeHistory table and sets the
 * LastUpdate value of the CurrencyTypes rows with Id 1 to 4, while Down drops that column and sets
 * those four rows back to earlier timestamps. EF Core calls Up when applying the migration and
 * Down when reverting it. The DbContext and Migration attributes bind the class to TelnelorContext
 * and give it the identifier that orders it among migrations.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20241215011057_PartialUpdate202412142010")]
    public partial class PartialUpdate202412142010 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing history rows simply get NULL and no default
            // value is needed; the annotation gives this MySQL longtext column the utf8mb4
            // character set.
            migrationBuilder.AddColumn<string>(
                name: "Action",
                table: "CurrencyTypeHistory",
                type: "longtext",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each UpdateData call changes one column of the row whose Id matches keyValue.
            // AddTicks adds sub-millisecond precision, so 1410 ticks adds 141 microseconds to the
            // 53 milliseconds already given.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(1410));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(2044));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(2050));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 20, 10, 56, 53, DateTimeKind.Local).AddTicks(2052));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every Action value stored since Up ran.
            migrationBuilder.DropColumn(
                name: "Action",
                table: "CurrencyTypeHistory");

            // These four updates reverse the LastUpdate changes made by Up, one row per Id in the
            // same order.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 14, 16, 39, 4, DateTimeKind.Local).AddTicks(5702));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 14, 16, 39, 4, DateTimeKind.Local).AddTicks(6237));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 14, 16, 39, 4, DateTimeKind.Local).AddTicks(6241));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 12, 14, 14, 16, 39, 4, DateTimeKind.Local).AddTicks(6243));
        }
    }
}
