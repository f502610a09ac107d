/*
 * Replaces the integer link from EmployeeExtensions to EmployeeSavingFund with a free-text
 * SavingFund column, and rewrites the LastUpdate seed value of four CurrencyTypes rows. Up removes
 * the foreign key, then its index, then the SavingFundId column, before adding the text column.
 * Down mirrors that order: it drops the text column and recreates the integer column before
 * restoring the index and the constraint that depend on it.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240508233042_PartialUpdate202405081930")]
    public partial class PartialUpdate202405081930 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint goes first because MySQL refuses to drop a column that a foreign key
            // still uses.
            migrationBuilder.DropForeignKey(
                name: "FK_EmployeeExtensions_EmployeeSavingFund_SavingFundId",
                table: "EmployeeExtensions");

            // This index served the foreign key on SavingFundId and is removed before the column
            // it covers.
            migrationBuilder.DropIndex(
                name: "IX_EmployeeExtensions_SavingFundId",
                table: "EmployeeExtensions");

            migrationBuilder.DropColumn(
                name: "SavingFundId",
                table: "EmployeeExtensions");

            // The column is nullable, so existing rows get NULL; the annotation gives it the
            // utf8mb4 character set, which holds any Unicode character.
            migrationBuilder.AddColumn<string>(
                name: "SavingFund",
                table: "EmployeeExtensions",
                type: "longtext",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each UpdateData call rewrites LastUpdate for one seeded row, matched by Id 1 to 4.
            // AddTicks adds sub-millisecond precision, so every row gets a slightly different
            // stamp: 3849 ticks is 384.9 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 19, 30, 40, 124, DateTimeKind.Local).AddTicks(3849));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 19, 30, 40, 124, DateTimeKind.Local).AddTicks(4994));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 19, 30, 40, 124, DateTimeKind.Local).AddTicks(5008));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 8, 19, 30, 40, 124, DateTimeKind.Local).AddTicks(5010));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The text column is dropped first, and SavingFundId returns as nullable int so
            // existing rows can hold NULL before the constraint is restored.
            migrationBuilder.DropColumn(
                name: "SavingFund",
                table: "EmployeeExtensions");

            migrationBuilder.AddColumn<int>(
                name: "SavingFundId",
                table: "EmployeeExtensions",
                type: "int",
                nullable: true);

            // These calls put back the LastUpdate values the seed rows held before Up ran.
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

            // The index and key are recreated only after the column exists. Restrict makes
            // deleting an EmployeeSavingFund row fail while any EmployeeExtensions row still
            // points at it.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_SavingFundId",
                table: "EmployeeExtensions",
                column: "SavingFundId");

            migrationBuilder.AddForeignKey(
                name: "FK_EmployeeExtensions_EmployeeSavingFund_SavingFundId",
                table: "EmployeeExtensions",
                column: "SavingFundId",
                principalTable: "EmployeeSavingFund",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
