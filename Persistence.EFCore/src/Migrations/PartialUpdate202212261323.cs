/*
 * Upgrades and downgrades the database schema for TelnelorContext. Up renames the issuer table to
 * TelnelorIssuers, adds a currency type and two exchange-rate columns to Projects with a foreign
 * key to CurrencyTypes, and rewrites LastUpdate on CurrencyTypes rows 1 to 4. Down reverses each
 * step. Both methods order their steps so that no key is dropped while another key still depends
 * on it, and no key is added before the key or column it points at exists.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221226182348_PartialUpdate202212261323")]
    public partial class PartialUpdate202212261323 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This key points at PK_TelnelorIssuer, so it must be dropped before that primary key
            // and before the rename. It is recreated under the new table name once the new key
            // exists.
            migrationBuilder.DropForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuer_TelnelorIssuerId",
                table: "ClientInvoiceMasters");

            // The primary key is dropped and re-added around the rename so that its name matches
            // the new table; without this, PK_TelnelorIssuer would stay on TelnelorIssuers.
            migrationBuilder.DropPrimaryKey(
                name: "PK_TelnelorIssuer",
                table: "TelnelorIssuer");

            // RenameTable keeps the existing rows and their Id values, so the invoice masters'
            // TelnelorIssuerId values still match when the foreign key is recreated.
            migrationBuilder.RenameTable(
                name: "TelnelorIssuer",
                newName: "TelnelorIssuers");

            // Every existing project gets 1 here, the first seeded CurrencyTypes row, so the
            // foreign key added at the end of Up holds for rows already in Projects.
            migrationBuilder.AddColumn<int>(
                name: "CurrencyTypeId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 1);

            // decimal(18,8) keeps 8 digits after the point and 10 before it, so 17.25 is stored as
            // 17.25000000. Existing rows get a rate of 1 because the column is non-null.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMxn",
                table: "Projects",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 1m);

            // This column has the same shape and default as ExchangeRateMxn, so each existing
            // project starts with both rates at 1.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "Projects",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 1m);

            // The key must exist before the foreign key below references TelnelorIssuers.Id.
            migrationBuilder.AddPrimaryKey(
                name: "PK_TelnelorIssuers",
                table: "TelnelorIssuers",
                column: "Id");

            // AddTicks counts 100-nanosecond ticks, so AddTicks(1257) adds 125.7 microseconds. The
            // four rows differ only below the millisecond.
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

            // Only keys 1 to 4 are rewritten, and any other CurrencyTypes row keeps its
            // LastUpdate.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 13, 23, 46, 646, DateTimeKind.Local).AddTicks(2504));

            // The index on the new foreign key column lets the restrict check on a CurrencyTypes
            // delete find referencing projects without scanning all of Projects.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_CurrencyTypeId",
                table: "Projects",
                column: "CurrencyTypeId");

            // With Restrict, deleting an issuer that an invoice master still references fails
            // instead of removing the invoice.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuers_TelnelorIssuerId",
                table: "ClientInvoiceMasters",
                column: "TelnelorIssuerId",
                principalTable: "TelnelorIssuers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // This is added after the column is filled and indexed. Because every existing project
            // holds 1, the check passes only when CurrencyTypes has a row with Id 1, and with
            // Restrict a currency type in use can't be deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_CurrencyTypes_CurrencyTypeId",
                table: "Projects",
                column: "CurrencyTypeId",
                principalTable: "CurrencyTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down runs Up's steps roughly in reverse. This key goes first because it depends on
            // PK_TelnelorIssuers, which is dropped below.
            migrationBuilder.DropForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuers_TelnelorIssuerId",
                table: "ClientInvoiceMasters");

            // The key must go before its index and column, or dropping CurrencyTypeId would fail.
            migrationBuilder.DropForeignKey(
                name: "FK_Projects_CurrencyTypes_CurrencyTypeId",
                table: "Projects");

            migrationBuilder.DropIndex(
                name: "IX_Projects_CurrencyTypeId",
                table: "Projects");

            // The key is dropped before the rename so that it can be re-added under the old
            // table's name.
            migrationBuilder.DropPrimaryKey(
                name: "PK_TelnelorIssuers",
                table: "TelnelorIssuers");

            // Dropping these columns discards each project's currency and rates. Running Up again
            // restores only the default of 1 for each.
            migrationBuilder.DropColumn(
                name: "CurrencyTypeId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "ExchangeRateMxn",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "Projects");

            // Renaming back keeps the rows, so the issuer Ids still match
            // ClientInvoiceMasters.TelnelorIssuerId for the key recreated at the end.
            migrationBuilder.RenameTable(
                name: "TelnelorIssuers",
                newName: "TelnelorIssuer");

            // This key is restored before the foreign key that references TelnelorIssuer.Id.
            migrationBuilder.AddPrimaryKey(
                name: "PK_TelnelorIssuer",
                table: "TelnelorIssuer",
                column: "Id");

            // These four updates put back the LastUpdate values that Up replaced for keys 1 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(1293));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2319));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2332));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2336));

            // This is added last because it needs PK_TelnelorIssuer on the table as renamed back.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuer_TelnelorIssuerId",
                table: "ClientInvoiceMasters",
                column: "TelnelorIssuerId",
                principalTable: "TelnelorIssuer",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
