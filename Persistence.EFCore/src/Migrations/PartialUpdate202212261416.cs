/*
 * Adds a database default to Projects.CurrencyTypeId and rewrites the seeded LastUpdate values of
 * CurrencyTypes, with Down undoing both. Up gives the non-null int column a default of 1, so an
 * insert that omits CurrencyTypeId gets currency type 1. It then stamps rows 1 through 4 of
 * CurrencyTypes with fixed local-time values. Down removes the default and writes back the earlier
 * stamps for the same four rows. EF Core runs Up when migrating forward past this step and Down
 * when rolling back over it.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221226191615_PartialUpdate202212261416")]
    public partial class PartialUpdate202212261416 : Migration
    {
        /// <summary>
        /// Each UpdateData call targets one row by its Id and changes only the LastUpdate column,
        /// leaving the other columns of that row untouched.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the default changes. Type and nullability stay int, not null, and existing rows
            // keep their values because a default applies only to later inserts.
            migrationBuilder.AlterColumn<int>(
                name: "CurrencyTypeId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 1,
                oldClrType: typeof(int),
                oldType: "int");

            // AddTicks adds 100-nanosecond units, so 3158 ticks adds 315.8 microseconds. The four
            // stamps are therefore distinct and lie 143.2 microseconds apart from first to last.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(3158));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4574));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4587));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4590));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Passing oldDefaultValue without defaultValue drops the default, leaving a non-null
            // column with no database default.
            migrationBuilder.AlterColumn<int>(
                name: "CurrencyTypeId",
                table: "Projects",
                type: "int",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "int",
                oldDefaultValue: 1);

            // These are the earlier stamps, so rolling back leaves the seeded rows as they were
            // before Up ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 13, 23, 46, 646, DateTimeKind.Local).AddTicks(1257));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 13, 23, 46, 646, DateTimeKind.Local).AddTicks(2484));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 13, 23, 46, 646, DateTimeKind.Local).AddTicks(2501));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 13, 23, 46, 646, DateTimeKind.Local).AddTicks(2504));
        }
    }
}
