/*
 * Entity Framework Core migration for the TelnelorContext model on MySQL through Pomelo. Up adds a
 * nullable text column PayloadJson to the Logs table and sets LastUpdate on the CurrencyTypes rows
 * with Id 1 to 4 to fixed local timestamps. Down drops that column and writes a different set of
 * timestamps to the same four rows. The migrations runner picks the order of Up and Down from the
 * identifier in the Migration attribute.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Pomelo.EntityFrameworkCore.MySql.Metadata;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240424031542_PartialUpdate202404232315")]
    public partial class PartialUpdate202404232315 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing Logs rows need no value. The utf8mb4 character
            // set annotation lets the text column hold any Unicode character in MySQL.
            migrationBuilder.AddColumn<string>(
                name: "PayloadJson",
                table: "Logs",
                type: "text",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each UpdateData targets one row by its Id and changes only LastUpdate. AddTicks adds
            // time below a millisecond at 100 ns per tick, so AddTicks(9180) adds 0.918 ms to the
            // constructed value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 15, 37, 894, DateTimeKind.Local).AddTicks(9180));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 15, 37, 895, DateTimeKind.Local).AddTicks(1470));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 15, 37, 895, DateTimeKind.Local).AddTicks(1496));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 23, 23, 15, 37, 895, DateTimeKind.Local).AddTicks(1500));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any PayloadJson data stored since Up ran.
            migrationBuilder.DropColumn(
                name: "PayloadJson",
                table: "Logs");

            // Writes Down's own LastUpdate values for the same four Id keys, so after a rollback
            // these rows carry these timestamps rather than Up's.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 22, 23, 8, 15, 467, DateTimeKind.Local).AddTicks(189));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 22, 23, 8, 15, 467, DateTimeKind.Local).AddTicks(1582));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 22, 23, 8, 15, 467, DateTimeKind.Local).AddTicks(1598));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 22, 23, 8, 15, 467, DateTimeKind.Local).AddTicks(1601));
        }
    }
}
