/*
 * Up creates the ClientInvoicePayments table: an identity key, file names and paths for payment
 * complements, two currency amounts, an exchange rate and the user who registered the payment. It
 * adds cascading foreign keys to ClientInvoiceMasters and CurrencyTypes and an index on each key
 * column. Down drops that table and writes fixed LastUpdate stamps back onto CurrencyTypes rows 1
 * to 4. Up leaves CurrencyTypes data alone, so only Down changes those rows. EF Core runs Up to
 * apply the migration and Down to revert it, and the two share nothing but the database.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202410062322 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // PartialUpdate2024072330 renames CurrencyTypeId, AmountNewCurrency and
            // AmountCurrentCurrency; PartialUpdate202410110006 adds the remaining columns.
            migrationBuilder.CreateTable(
                name: "ClientInvoicePayments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: false),
                    PaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    PaymentComplementPdf = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PaymentComplementPdfFilePath = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PaymentComplementXml = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PaymentComplementXmlFilePath = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    AmountCurrentCurrency = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    AmountNewCurrency = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    ExchangeRate = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // The IdentityColumn strategy on Id makes MySQL assign AUTO_INCREMENT values,
                    // so inserts leave Id out and each new payment gets the next number.
                    table.PrimaryKey("PK_ClientInvoicePayments", x => x.Id);
                    // Deleting a ClientInvoiceMasters row also deletes its payments.
                    // ClientInvoiceMasters must already exist when Up runs, or creating this key
                    // fails.
                    table.ForeignKey(
                        name: "FK_ClientInvoicePayments_ClientInvoiceMasters_ClientInvoiceId",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade here means deleting a currency type deletes every payment that uses
                    // it. The key name ends in CurrencyTypeId, so a later step that renames that
                    // column must first drop the key by this exact name.
                    table.ForeignKey(
                        name: "FK_ClientInvoicePayments_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The index speeds up finding all payments for one invoice. Its explicit name is what
            // later migrations must use to rename or drop it.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoicePayments_ClientInvoiceId",
                table: "ClientInvoicePayments",
                column: "ClientInvoiceId");

            // Because this index name includes the column name CurrencyTypeId, renaming the column
            // leaves the index under its old name unless the index is renamed as well.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoicePayments_CurrencyTypeId",
                table: "ClientInvoicePayments",
                column: "CurrencyTypeId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses the Up step of this migration. Dropping ClientInvoicePayments removes
            // every payment row it holds, so rolling back loses that data for good.
            migrationBuilder.DropTable(
                name: "ClientInvoicePayments");

            // These values put back the LastUpdate stamps from the earlier model snapshot.
            // DateTimeKind.Local only tags the value, and AddTicks adds sub-millisecond precision.
            // For example, 9262 ticks is 0.9262 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9262));

            // Rows 1 and 2 share the same second and millisecond and differ only in ticks: 9671
            // minus 9262 is 409 ticks, which is 40.9 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9671));

            // Ids 1 to 4 are the four seeded currency rows. Each one has its own tick value, so
            // restore each row separately.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9674));

            // Row 4 adds 9676 ticks, or 0.9676 ms, on top of 47 s 472 ms, which gives 47.4729676
            // seconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 8, 8, 20, 50, 47, 472, DateTimeKind.Local).AddTicks(9676));
        }
    }
}
