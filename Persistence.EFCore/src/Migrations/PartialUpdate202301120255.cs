/*
 * Reshapes the schema tied to project client payments: Up removes their link to client invoice
 * masters and links each financial report section 1 detail row to a single payment instead. Up
 * detaches the old relationship first (foreign key, then index), changes columns, refreshes the
 * seeded LastUpdate values of currency types 1 to 4, and adds the new index and foreign key last,
 * after the column they rely on exists. Down undoes these steps in reverse order so that each
 * constraint is removed before its column changes and recreated only once its column is back.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230112075545_PartialUpdate202301120255")]
    public partial class PartialUpdate202301120255 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped before its index and before the rename, so neither
            // operation runs while the constraint still refers to ClientInvoiceId.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectClientPayments_ClientInvoiceMasters_ClientInvoiceId",
                table: "ProjectClientPayments");

            migrationBuilder.DropIndex(
                name: "IX_ProjectClientPayments_ClientInvoiceId",
                table: "ProjectClientPayments");

            // The values in both exchange rate columns are deleted here, and Down does not bring
            // them back.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMxn",
                table: "ClientInvoiceMasters");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "ClientInvoiceMasters");

            // Renaming keeps the values already stored in the column. The renamed column gets no
            // index or foreign key in this migration, so it is no longer tied to
            // ClientInvoiceMasters.
            migrationBuilder.RenameColumn(
                name: "ClientInvoiceId",
                table: "ProjectClientPayments",
                newName: "FinancialReportSection1Id");

            // The column is non-nullable, so rows that already exist receive the default of 0.
            migrationBuilder.AddColumn<int>(
                name: "ClientPaymentId",
                table: "FinancialReportSection1Details",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // These four updates set fixed timestamps on seeded rows so the data matches what the
            // model expects after this migration. Down writes back the earlier timestamps.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(3867));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(4953));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(4968));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(4972));

            // Because the index is unique, each payment can be referenced by at most one detail
            // row, which makes the link one-to-one.
            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection1Details_ClientPaymentId",
                table: "FinancialReportSection1Details",
                column: "ClientPaymentId",
                unique: true);

            // The name ends in "~" because EF Core shortens constraint names that are too long.
            // Down has to use this exact name to drop it. With cascade, deleting a payment also
            // deletes the detail row that points to it.
            migrationBuilder.AddForeignKey(
                name: "FK_FinancialReportSection1Details_ProjectClientPayments_ClientP~",
                table: "FinancialReportSection1Details",
                column: "ClientPaymentId",
                principalTable: "ProjectClientPayments",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is removed first because it depends on the column and index dropped
            // next.
            migrationBuilder.DropForeignKey(
                name: "FK_FinancialReportSection1Details_ProjectClientPayments_ClientP~",
                table: "FinancialReportSection1Details");

            migrationBuilder.DropIndex(
                name: "IX_FinancialReportSection1Details_ClientPaymentId",
                table: "FinancialReportSection1Details");

            migrationBuilder.DropColumn(
                name: "ClientPaymentId",
                table: "FinancialReportSection1Details");

            // Restores the old column name. The values are kept, so they stay whatever they were
            // while the column was named FinancialReportSection1Id.
            migrationBuilder.RenameColumn(
                name: "FinancialReportSection1Id",
                table: "ProjectClientPayments",
                newName: "ClientInvoiceId");

            // The column is recreated as decimal(18,8). Every row gets 0, not the value it had
            // before Up ran.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMxn",
                table: "ClientInvoiceMasters",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "ClientInvoiceMasters",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // Puts back the LastUpdate timestamps that the seeded currency rows had before this
            // migration.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(2228));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(3190));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(3205));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(3208));

            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientPayments_ClientInvoiceId",
                table: "ProjectClientPayments",
                column: "ClientInvoiceId");

            // This is added after the index on the renamed column. Restrict stops a client invoice
            // master from being deleted while any payment still refers to it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectClientPayments_ClientInvoiceMasters_ClientInvoiceId",
                table: "ProjectClientPayments",
                column: "ClientInvoiceId",
                principalTable: "ClientInvoiceMasters",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
