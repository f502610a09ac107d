/*
 * Migrates the database schema for TelnelorContext. It changes the Logs.RegisteredBy column from
 * longtext to varchar(64) and rewrites LastUpdate on the CurrencyTypes rows with Id 1 to 4. Up
 * applies both changes, and Down reverses them with the opposite column types and the earlier
 * timestamps. Both directions keep the column nullable and its utf8mb4 character set.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240427044845_PartialUpdate202404270048")]
    public partial class PartialUpdate202404270048 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Annotation and OldAnnotation carry the same character set, so only the type and
            // the 64-character limit change. Existing values longer than 64 characters make this
            // step fail or truncate, depending on the server's SQL mode.
            migrationBuilder.AlterColumn<string>(
                name: "RegisteredBy",
                table: "Logs",
                type: "varchar(64)",
                maxLength: 64,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "longtext",
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // UpdateData sets one column on the single row matched by keyValue in keyColumn.
            // AddTicks adds precision below the millisecond: one tick is 100 ns, so 8612 ticks add
            // 0.8612 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 36, DateTimeKind.Local).AddTicks(8612));

            // Same update for the row with Id 2; its value sits later in the same second than the
            // Id 1 row's value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 37, DateTimeKind.Local).AddTicks(2034));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 37, DateTimeKind.Local).AddTicks(2053));

            // The Id 3 and Id 4 values differ by only 3 ticks, which is 300 ns.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 48, 42, 37, DateTimeKind.Local).AddTicks(2056));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Going back to longtext cannot lose data, because any varchar(64) value fits in it.
            migrationBuilder.AlterColumn<string>(
                name: "RegisteredBy",
                table: "Logs",
                type: "longtext",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(64)",
                oldMaxLength: 64,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // These are the LastUpdate values that Up overwrote, so running Down after Up puts
            // rows 1 to 4 back as they were.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 341, DateTimeKind.Local).AddTicks(8630));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 342, DateTimeKind.Local).AddTicks(1089));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 342, DateTimeKind.Local).AddTicks(1102));

            // Last restore step, for the row with Id 4; keys 1 to 4 are each handled once in each
            // direction.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 4, 27, 0, 45, 51, 342, DateTimeKind.Local).AddTicks(1104));
        }
    }
}
