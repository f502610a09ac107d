/*
 * An Entity Framework Core migration for TelnelorContext that adds a required tax-rate column to
 * ProjectClientLegalDocuments and rewrites the LastUpdate value on four CurrencyTypes rows. Up
 * applies these changes and Down undoes them in the same order: the column first, then the four
 * rows. The Migration attribute's id decides where this step falls in the sequence of applied
 * migrations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221216042540_PartialUpdate202212152325")]
    /// <inheritdoc />
    public partial class PartialUpdate202212152325 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Setting nullable false with a default of 0.0m lets the column be added to a table
            // that already has rows, because every existing row receives 0. A precision of 18 and
            // a scale of 4 allow 14 digits before the point and 4 after it, for example 0.1250.
            migrationBuilder.AddColumn<decimal>(
                name: "OtherTaxesRate",
                table: "ProjectClientLegalDocuments",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0.0m);

            // Each call updates a single row, matched by its Id key value of 1 to 4. A tick is 100
            // ns, so AddTicks(1109) adds 110.9 microseconds. The four values differ only in this
            // tick offset.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 15, 23, 25, 38, 186, System.DateTimeKind.Local).AddTicks(1109));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 15, 23, 25, 38, 186, System.DateTimeKind.Local).AddTicks(2149));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 15, 23, 25, 38, 186, System.DateTimeKind.Local).AddTicks(2163));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 15, 23, 25, 38, 186, System.DateTimeKind.Local).AddTicks(2166));
        }

        /// <summary>
        /// Dropping the column removes any rates that were stored in it, so running Up again brings
        /// the column back with 0 in every row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "OtherTaxesRate",
                table: "ProjectClientLegalDocuments");

            // These calls put back the LastUpdate values that Up replaced, matching each row by
            // the same Id key.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 11, 9, 2, 12, 901, System.DateTimeKind.Local).AddTicks(1302));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 11, 9, 2, 12, 901, System.DateTimeKind.Local).AddTicks(2657));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 11, 9, 2, 12, 901, System.DateTimeKind.Local).AddTicks(2671));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new System.DateTime(2022, 12, 11, 9, 2, 12, 901, System.DateTimeKind.Local).AddTicks(2679));
        }
    }
}
