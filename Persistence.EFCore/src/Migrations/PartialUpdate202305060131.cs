/*
 * Replaces the nullable ClientInvoiceId link from SupplierInvoiceDetails to ClientInvoiceMasters
 * with a join table, so one supplier detail line can be tied to several client invoices, each
 * pairing carrying its own Amount. It also adds a nullable FilePath text column to
 * SupplierLegalDocuments and rewrites the LastUpdate value of four CurrencyTypes rows. Up applies
 * these changes and Down undoes them in roughly reverse order. Existing ClientInvoiceId values are
 * discarded rather than copied into the new table.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230506053126_PartialUpdate202305060131")]
    public partial class PartialUpdate202305060131 : Migration
    {
        /// <summary>
        /// Runs in order: the old link's foreign key and index are removed before its column,
        /// because the column cannot be dropped while a constraint or index still uses it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_SupplierInvoiceDetails_ClientInvoiceMasters_ClientInvoiceId",
                table: "SupplierInvoiceDetails");

            migrationBuilder.DropIndex(
                name: "IX_SupplierInvoiceDetails_ClientInvoiceId",
                table: "SupplierInvoiceDetails");

            // Any client invoice links stored in this column are lost here; nothing copies them
            // into SupplierInvoiceDetail_ClientInvoice.
            migrationBuilder.DropColumn(
                name: "ClientInvoiceId",
                table: "SupplierInvoiceDetails");

            // Added as nullable longtext with utf8mb4, so existing rows get null and the path
            // length has no practical limit.
            migrationBuilder.AddColumn<string>(
                name: "FilePath",
                table: "SupplierLegalDocuments",
                type: "longtext",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // decimal(18,4) keeps 14 integer and 4 fractional digits for the allocated Amount.
            migrationBuilder.CreateTable(
                name: "SupplierInvoiceDetail_ClientInvoice",
                columns: table => new
                {
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: false),
                    SupplierInvoiceDetailId = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false)
                },
                constraints: table =>
                {
                    // The key is the pair of invoice ids, so inserting the same client
                    // invoice and supplier line twice fails.
                    table.PrimaryKey("PK_SupplierInvoiceDetail_ClientInvoice", x => new { x.ClientInvoiceId, x.SupplierInvoiceDetailId });
                    // The name ends in ~ because it is cut to 64 characters, MySQL's identifier
                    // limit. With Cascade, deleting a client invoice also deletes its allocation
                    // rows.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetail_ClientInvoice_ClientInvoiceMasters_Cli~",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade here too: deleting a supplier invoice detail deletes every
                    // allocation row that points to it.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetail_ClientInvoice_SupplierInvoiceDetails_S~",
                        column: x => x.SupplierInvoiceDetailId,
                        principalTable: "SupplierInvoiceDetails",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The LastUpdate values are fixed literals, so the rows get the same timestamps
            // whenever the migration runs. Each literal is built as a local-kind DateTime with
            // extra ticks added.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 910, DateTimeKind.Local).AddTicks(9522));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 911, DateTimeKind.Local).AddTicks(523));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 911, DateTimeKind.Local).AddTicks(536));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 5, 6, 1, 31, 23, 911, DateTimeKind.Local).AddTicks(539));

            // The primary key starts with ClientInvoiceId, so lookups by that column can use the
            // key. Lookups and foreign-key checks on SupplierInvoiceDetailId need this separate
            // index.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetail_ClientInvoice_SupplierInvoiceDetailId",
                table: "SupplierInvoiceDetail_ClientInvoice",
                column: "SupplierInvoiceDetailId");
        }

        /// <summary>
        /// Undoes Up. The join table goes first, which also removes its foreign keys, before the
        /// old column, index and constraint are rebuilt.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "SupplierInvoiceDetail_ClientInvoice");

            migrationBuilder.DropColumn(
                name: "FilePath",
                table: "SupplierLegalDocuments");

            // The column comes back nullable and empty on every row, and the allocations dropped
            // just above are not written back into it.
            migrationBuilder.AddColumn<int>(
                name: "ClientInvoiceId",
                table: "SupplierInvoiceDetails",
                type: "int",
                nullable: true);

            // Restores the LastUpdate values from before this migration, again as fixed local-kind
            // literals.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 22, 4, 46, 630, DateTimeKind.Local).AddTicks(9816));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 22, 4, 46, 631, DateTimeKind.Local).AddTicks(1926));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 22, 4, 46, 631, DateTimeKind.Local).AddTicks(1961));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 22, 4, 46, 631, DateTimeKind.Local).AddTicks(1968));

            // The index is rebuilt before the foreign key that uses it.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_ClientInvoiceId",
                table: "SupplierInvoiceDetails",
                column: "ClientInvoiceId");

            // Unlike the join table's cascades, Restrict makes deleting a client invoice fail
            // while any supplier invoice detail still references it.
            migrationBuilder.AddForeignKey(
                name: "FK_SupplierInvoiceDetails_ClientInvoiceMasters_ClientInvoiceId",
                table: "SupplierInvoiceDetails",
                column: "ClientInvoiceId",
                principalTable: "ClientInvoiceMasters",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
