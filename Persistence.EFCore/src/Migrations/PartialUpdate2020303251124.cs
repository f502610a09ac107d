/*
 * Defines an Entity Framework Core migration for a MySQL database. Up turns two integer identifier
 * columns into required 50-character utf8mb4 text columns and overwrites the LastUpdate values of
 * the four seeded CurrencyTypes rows. Down undoes both steps, restoring the integer columns and
 * the earlier LastUpdate constants. Down must mirror Up exactly so that rolling back leaves the
 * schema and seed data as they were before.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230325154108_PartialUpdate2020303251124")]
    public partial class PartialUpdate2020303251124 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing integers become their text form in the new varchar(50) column, and nullable
            // false keeps the column NOT NULL.
            migrationBuilder.AlterColumn<string>(
                name: "RhId",
                table: "ManHoursEmployees",
                type: "varchar(50)",
                maxLength: 50,
                nullable: false,
                oldClrType: typeof(int),
                oldType: "int")
                .Annotation("MySql:CharSet", "utf8mb4");

            // Gets the same conversion as ManHoursEmployees.RhId, so both columns change in one
            // step and reverse together in Down.
            migrationBuilder.AlterColumn<string>(
                name: "IdRH",
                table: "EmployeeExtensions",
                type: "varchar(50)",
                maxLength: 50,
                nullable: false,
                oldClrType: typeof(int),
                oldType: "int")
                .Annotation("MySql:CharSet", "utf8mb4");

            // UpdateData finds rows by the Id key column, so if no row has Id 1 nothing changes.
            // One tick is 100 ns, so AddTicks(3356) adds 335.6 µs after the 684 ms component.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(3356));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(5328));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(5355));

            // Rows 1 to 4 differ only in their tick offsets, which keeps each stored value
            // distinct.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(5361));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Converts back to int and drops the utf8mb4 setting through OldAnnotation. Stored
            // text that is not an integer cannot become an int.
            migrationBuilder.AlterColumn<int>(
                name: "RhId",
                table: "ManHoursEmployees",
                type: "int",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(50)",
                oldMaxLength: 50)
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AlterColumn<int>(
                name: "IdRH",
                table: "EmployeeExtensions",
                type: "int",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(50)",
                oldMaxLength: 50)
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Restores the earlier constant for row 1 so a rollback puts the seed data back in its
            // previous state. Here AddTicks(580) adds 58 µs.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 23, 12, 7, 16, 825, DateTimeKind.Local).AddTicks(580));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 23, 12, 7, 16, 825, DateTimeKind.Local).AddTicks(7869));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 23, 12, 7, 16, 825, DateTimeKind.Local).AddTicks(7889));

            // Last rollback step, matching the Up update of row 4 with its earlier value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 23, 12, 7, 16, 825, DateTimeKind.Local).AddTicks(7892));
        }
    }
}
