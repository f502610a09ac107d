/*
 * Renames three columns and one index on ClientInvoicePayments, moves its currency foreign key to
 * the renamed column, and writes fixed LastUpdate values into four CurrencyTypes rows. Up and Down
 * take the same path in opposite directions: drop the constraint, rename, update the rows, then
 * add the constraint back under the other name. Each step refers to names that the step before it
 * left in place, so the order of the constraint steps matters.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20241008033008_PartialUpdate2024072330")]
    public partial class PartialUpdate2024072330 : Migration
    {
        /// <summary>
        /// Applies the renames and keeps the stored payment data, because columns are renamed
        /// rather than dropped and added.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first because its name and definition refer to
            // CurrencyTypeId. It is added back at the end, once the column and index carry their
            // new names.
            migrationBuilder.DropForeignKey(
                name: "FK_ClientInvoicePayments_CurrencyTypes_CurrencyTypeId",
                table: "ClientInvoicePayments");

            // The renamed column is the one that the new foreign key and the renamed index refer
            // to later in this method.
            migrationBuilder.RenameColumn(
                name: "CurrencyTypeId",
                table: "ClientInvoicePayments",
                newName: "CurrencyPayedId");

            // No two renames in this method use the same old or new name, so their order among
            // themselves does not affect the result.
            migrationBuilder.RenameColumn(
                name: "AmountNewCurrency",
                table: "ClientInvoicePayments",
                newName: "InvoicePayed");

            migrationBuilder.RenameColumn(
                name: "AmountCurrentCurrency",
                table: "ClientInvoicePayments",
                newName: "AmountPayed");

            // Only the name changes. The index still covers the same column, now called
            // CurrencyPayedId.
            migrationBuilder.RenameIndex(
                name: "IX_ClientInvoicePayments_CurrencyTypeId",
                table: "ClientInvoicePayments",
                newName: "IX_ClientInvoicePayments_CurrencyPayedId");

            // Writes one column of one row, the CurrencyTypes row whose Id is 1, with a fixed
            // local-kind timestamp. Rows 2 to 4 below get the same kind of value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 7, 23, 30, 6, 804, DateTimeKind.Local).AddTicks(3208));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 7, 23, 30, 6, 804, DateTimeKind.Local).AddTicks(3843));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 7, 23, 30, 6, 804, DateTimeKind.Local).AddTicks(3849));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 7, 23, 30, 6, 804, DateTimeKind.Local).AddTicks(3851));

            // With Cascade, deleting a CurrencyTypes row also deletes every ClientInvoicePayments
            // row that points to it through CurrencyPayedId.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientInvoicePayments_CurrencyTypes_CurrencyPayedId",
                table: "ClientInvoicePayments",
                column: "CurrencyPayedId",
                principalTable: "CurrencyTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Reverses Up. The constraint comes off before the column it names is renamed back, and it
        /// is added again last, under its previous name.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ClientInvoicePayments_CurrencyTypes_CurrencyPayedId",
                table: "ClientInvoicePayments");

            // Down renames in a different order than Up, which works because no old name matches
            // any new name.
            migrationBuilder.RenameColumn(
                name: "InvoicePayed",
                table: "ClientInvoicePayments",
                newName: "AmountNewCurrency");

            migrationBuilder.RenameColumn(
                name: "CurrencyPayedId",
                table: "ClientInvoicePayments",
                newName: "CurrencyTypeId");

            migrationBuilder.RenameColumn(
                name: "AmountPayed",
                table: "ClientInvoicePayments",
                newName: "AmountCurrentCurrency");

            // The index must already be named IX_ClientInvoicePayments_CurrencyPayedId, which
            // holds once Up has run.
            migrationBuilder.RenameIndex(
                name: "IX_ClientInvoicePayments_CurrencyPayedId",
                table: "ClientInvoicePayments",
                newName: "IX_ClientInvoicePayments_CurrencyTypeId");

            // Puts back the earlier LastUpdate value for row 1. Rows 2 to 4 follow in the same
            // way.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 6, 23, 23, 19, 216, DateTimeKind.Local).AddTicks(3359));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 6, 23, 23, 19, 216, DateTimeKind.Local).AddTicks(3996));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 6, 23, 23, 19, 216, DateTimeKind.Local).AddTicks(4001));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 6, 23, 23, 19, 216, DateTimeKind.Local).AddTicks(4003));

            // Restores the cascading constraint on CurrencyTypeId, which exists again after the
            // rename above.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientInvoicePayments_CurrencyTypes_CurrencyTypeId",
                table: "ClientInvoicePayments",
                column: "CurrencyTypeId",
                principalTable: "CurrencyTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
