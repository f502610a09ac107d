/*
 * Creates the SupplierInvoices table and its indexes in Up and drops the table in Down. Each
 * invoice points at a supplier, a currency type and the requesting employee through required
 * cascading keys, and at a country through an optional key. The invoice also stores the supplier's
 * name, RFC and legal address in its own SupplierLegalAddress_ columns. Tax rates are
 * decimal(18,4), Period is a required six-character string, and InvoicePdf and InvoiceXml hold
 * strings of up to 180 characters. Down also writes fixed LastUpdate values back to four
 * CurrencyTypes rows.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202303231203 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Supplier invoices, reversed by Down.
            migrationBuilder.CreateTable(
                name: "SupplierInvoices",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierId = table.Column<int>(type: "int", nullable: false),
                    SupplierLegalAddress_Street = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierLegalAddress_Ext = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierLegalAddress_Int = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierLegalAddress_District = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierLegalAddress_City = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierLegalAddress_State = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierLegalAddress_CountryId = table.Column<int>(type: "int", nullable: true),
                    SupplierLegalAddress_ZipCode = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupplierRfc = table.Column<string>(type: "varchar(30)", maxLength: 30, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IvaRate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    OtherTaxesRate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    RequestedByEmployeeId = table.Column<int>(type: "int", nullable: false),
                    RequestedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Period = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    GrNumber = table.Column<int>(type: "int", nullable: true),
                    IsPmSupplier = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    LastStatusChangeDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    InvoiceNumber = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InvoicePdf = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InvoiceXml = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IssuedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    EstimatedPaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    PaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true)
                },
                constraints: table =>
                {
                    // Id alone is the key. Nothing in this table stops two invoices from sharing
                    // an InvoiceNumber.
                    table.PrimaryKey("PK_SupplierInvoices", x => x.Id);
                    // Unlike the other three keys, this one passes no onDelete and so is not
                    // Cascade. Its column is nullable, so an invoice can exist with no country.
                    table.ForeignKey(
                        name: "FK_SupplierInvoices_Countries_SupplierLegalAddress_CountryId",
                        column: x => x.SupplierLegalAddress_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                    // Deleting a CurrencyTypes row deletes every invoice in that currency.
                    // CurrencyTypeId is required, so each invoice must name an existing currency.
                    table.ForeignKey(
                        name: "FK_SupplierInvoices_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting an employee also deletes the invoices they requested, because
                    // RequestedByEmployeeId cascades.
                    table.ForeignKey(
                        name: "FK_SupplierInvoices_Employees_RequestedByEmployeeId",
                        column: x => x.RequestedByEmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a supplier deletes its invoices, even though each invoice keeps the
                    // supplier name and address in its own columns.
                    table.ForeignKey(
                        name: "FK_SupplierInvoices_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each foreign-key column gets a named index. MySQL requires one for a foreign key and
            // would otherwise create its own under another name.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoices_CurrencyTypeId",
                table: "SupplierInvoices",
                column: "CurrencyTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoices_RequestedByEmployeeId",
                table: "SupplierInvoices",
                column: "RequestedByEmployeeId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoices_SupplierId",
                table: "SupplierInvoices",
                column: "SupplierId");

            // The nullable country column is indexed too, and rows holding NULL still get entries
            // in the index.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoices_SupplierLegalAddress_CountryId",
                table: "SupplierInvoices",
                column: "SupplierLegalAddress_CountryId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverts this migration's Up: dropping SupplierInvoices discards every row
            // stored in it, so rolling back loses supplier invoice data rather than preserving it.
            migrationBuilder.DropTable(
                name: "SupplierInvoices");

            // Restores the seeded LastUpdate values for currency types 1 to 4. The values are
            // fixed literals, so each rollback writes the same timestamps. Ticks add
            // sub-millisecond precision: AddTicks(6066) adds 606.6 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 675, DateTimeKind.Local).AddTicks(6066));

            // Row 2 moves to 676 ms and adds 820 ticks, which is 82 microseconds, so it lands at
            // 676.082 ms. That is about 0.475 ms after row 1 at 675.6066 ms.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(820));

            // Rows 3 and 4 add 855 and 861 ticks, 85.5 and 86.1 microseconds past 676 ms, so the
            // four timestamps rise in Id order.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(855));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(861));
        }
    }
}
