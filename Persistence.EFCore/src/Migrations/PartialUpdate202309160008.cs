/*
 * Adds three required decimal amount columns to ProjectOperationalData and rewrites the LastUpdate
 * value of the four CurrencyTypes rows with Id 1 to 4, while Down drops those columns and puts
 * back the earlier LastUpdate values. EF Core calls Up when applying this migration and Down when
 * reverting it; the DbContext attribute binds it to TelnelorContext, and the Migration attribute
 * gives the id that orders it among the other migrations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using System.Diagnostics.CodeAnalysis;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230916041001_PartialUpdate202309160008")]
    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "Migration Only")]
    public partial class PartialUpdate202309160008 : Migration
    {
        /// <summary>
        /// Because each new column is non-nullable, rows already in ProjectOperationalData need a
        /// value at the moment the column is added, so every existing row starts with an amount of
        /// 0.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // decimal(18,6) holds 18 digits in total, 6 of them after the point, so the largest
            // storable amount is 999999999999.999999; precision and scale restate that store type
            // for the model.
            migrationBuilder.AddColumn<decimal>(
                name: "AmountBilled",
                table: "ProjectOperationalData",
                type: "decimal(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "AmountByContract",
                table: "ProjectOperationalData",
                type: "decimal(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "AmountPayed",
                table: "ProjectOperationalData",
                type: "decimal(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                defaultValue: 0m);

            // Each UpdateData call issues an UPDATE on the single CurrencyTypes row matched by Id,
            // changing only its LastUpdate column.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(4945));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(6157));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(6173));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(6177));
        }

        /// <summary>
        /// Dropping the columns throws away any amounts written into them after Up ran, so
        /// reverting this migration loses that data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AmountBilled",
                table: "ProjectOperationalData");

            migrationBuilder.DropColumn(
                name: "AmountByContract",
                table: "ProjectOperationalData");

            migrationBuilder.DropColumn(
                name: "AmountPayed",
                table: "ProjectOperationalData");

            // Sets back the LastUpdate values these four rows held before Up ran, matched by the
            // same Ids.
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
    }
}
