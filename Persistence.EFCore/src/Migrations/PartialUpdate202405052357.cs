/*
 * An EF Core migration that drops two decimal salary columns from EmployeeExtensions and rewrites
 * the seeded LastUpdate value of four CurrencyTypes rows. Down reverses both steps, re-adding the
 * columns and restoring the previous LastUpdate values, so rolling back returns the schema to its
 * prior shape.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using System;
#nullable disable

namespace Persistence.EFCore.Migrations;
/// <inheritdoc />
[DbContext(typeof(TelnelorContext))]
[Migration("20240506035727_PartialUpdate202405052357")]
public partial class PartialUpdate202405052357 : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Dropping the column deletes every salary value stored in it, and Down cannot recover
        // that data.
        migrationBuilder.DropColumn(
            name: "SalaryTelnelor",
            table: "EmployeeExtensions");

        migrationBuilder.DropColumn(
            name: "SalaryNorvatec",
            table: "EmployeeExtensions");

        // These rows are seed data and each one gets its own tick offset, so the four timestamps
        // differ by fractions of a millisecond. The values must match the seed data in the model
        // snapshot, or the next generated migration will emit these updates again.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2024, 5, 5, 23, 57, 25, 171, DateTimeKind.Local).AddTicks(2764));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2024, 5, 5, 23, 57, 25, 171, DateTimeKind.Local).AddTicks(3674));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2024, 5, 5, 23, 57, 25, 171, DateTimeKind.Local).AddTicks(3686));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2024, 5, 5, 23, 57, 25, 171, DateTimeKind.Local).AddTicks(3689));
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The column is re-added as non-nullable, so existing rows need a value, and the default
        // of 0 supplies it. decimal(18,4) holds 14 digits before the point and 4 after, for
        // example 12345.6789.
        migrationBuilder.AddColumn<decimal>(
            name: "SalaryTelnelor",
            table: "EmployeeExtensions",
            type: "decimal(18,4)",
            precision: 18,
            scale: 4,
            nullable: false,
            defaultValue: 0m);

        migrationBuilder.AddColumn<decimal>(
            name: "SalaryNorvatec",
            table: "EmployeeExtensions",
            type: "decimal(18,4)",
            precision: 18,
            scale: 4,
            nullable: false,
            defaultValue: 0m);

        // Puts back the LastUpdate value each row had before Up ran, using the same Id keys 1 to
        // 4.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(764));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(3939));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(3956));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2024, 4, 28, 22, 19, 59, 669, DateTimeKind.Local).AddTicks(3960));
    }
}
