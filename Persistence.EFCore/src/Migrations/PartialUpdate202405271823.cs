/*
 * An Entity Framework Core migration that renames the Email table to Emails, re-creates its
 * primary key on Id under a name matching the new table, and sets the LastUpdate column of
 * CurrencyTypes rows 1 to 4 to fixed local DateTime values. Down undoes the key and table changes
 * in the same order and writes a second set of fixed LastUpdate values. In both directions the key
 * is dropped before the rename and added after it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240527222406_PartialUpdate202405271823")]
    public partial class PartialUpdate202405271823 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the key first lets it be re-created afterwards under the name PK_Emails, so
            // the constraint name matches the renamed table.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Email",
                table: "Email");

            migrationBuilder.RenameTable(
                name: "Email",
                newName: "Emails");

            // The key goes back on the same Id column, so the key column is unchanged and only the
            // constraint and table names differ.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Emails",
                table: "Emails",
                column: "Id");

            // Each value is a DateTime at millisecond precision plus AddTicks, where one tick is
            // 100 nanoseconds; for example, AddTicks(9504) adds 950.4 microseconds to the 764
            // milliseconds. Each row is matched only by its Id, from 1 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 24, 4, 764, DateTimeKind.Local).AddTicks(9504));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 24, 4, 765, DateTimeKind.Local).AddTicks(255));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 24, 4, 765, DateTimeKind.Local).AddTicks(263));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 24, 4, 765, DateTimeKind.Local).AddTicks(265));
        }

        /// <summary>
        /// Down mirrors Up's order: it drops PK_Emails, renames the table back to Email, and
        /// re-adds the key as PK_Email on Id.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropPrimaryKey(
                name: "PK_Emails",
                table: "Emails");

            migrationBuilder.RenameTable(
                name: "Emails",
                newName: "Email");

            migrationBuilder.AddPrimaryKey(
                name: "PK_Email",
                table: "Email",
                column: "Id");

            // Down writes its own fixed LastUpdate values instead of reading the ones Up set,
            // matching each row by the same Id from 1 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 14, 54, 294, DateTimeKind.Local).AddTicks(1929));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 14, 54, 294, DateTimeKind.Local).AddTicks(2605));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 14, 54, 294, DateTimeKind.Local).AddTicks(2611));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 14, 54, 294, DateTimeKind.Local).AddTicks(2613));
        }
    }
}
