/*
 * Adds three supplier tables to the MySQL schema of TelnelorContext: legal documents held per
 * supplier, invoice lines that tie a supplier invoice to a project and an expense, and optionally
 * to a payment, a client invoice and a legal document, and issues logged against a supplier
 * invoice. Up creates the legal documents before the invoice lines because a line's OrderId refers
 * to them, and Down drops the tables in reverse order for the same reason. The other foreign keys
 * point at Suppliers, ClientInvoiceMasters, Expenses, ProjectSupplierPayments, Projects and
 * SupplierInvoices, which must already exist when Up runs.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Metadata;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230409053200_PartialUpdate202304090132")]
    public partial class PartialUpdate202304090132 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Supplier invoice lines, supplier legal documents (orders) and invoice issues. Each line
            // still points at one client invoice; PartialUpdate202305060131 replaces that link.
            migrationBuilder.CreateTable(
                name: "SupplierLegalDocuments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierId = table.Column<int>(type: "int", nullable: false),
                    FileName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OrderId = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // The IdentityColumn strategy makes Id an AUTO_INCREMENT column, so inserts
                    // leave it out and MySQL assigns it.
                    table.PrimaryKey("PK_SupplierLegalDocuments", x => x.Id);
                    // Deleting a supplier deletes its legal documents, but that cascade fails
                    // while any invoice line's OrderId still points at one of them.
                    table.ForeignKey(
                        name: "FK_SupplierLegalDocuments_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The index is named explicitly so later steps can drop it by that name; InnoDB needs
            // an index on every foreign key column.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierLegalDocuments_SupplierId",
                table: "SupplierLegalDocuments",
                column: "SupplierId");

            // The OrderId column here is an int holding SupplierLegalDocuments.Id, not that
            // table's varchar OrderId text. Amount is decimal(18,4), so it keeps up to 14 integer
            // and 4 fractional digits; 1234.5678 is stored exactly.
            migrationBuilder.CreateTable(
                name: "SupplierInvoiceDetails",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierInvoiceId = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    SupplierPaymentId = table.Column<int>(type: "int", nullable: true),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    ExpenseId = table.Column<int>(type: "int", nullable: false),
                    OrderId = table.Column<int>(type: "int", nullable: true),
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierInvoiceDetails", x => x.Id);
                    // ClientInvoiceId is nullable, so a line may have no client invoice. Restrict
                    // makes deleting a client invoice fail while a line points at it, and
                    // PartialUpdate202305060131 drops this key by this exact name.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetails_ClientInvoiceMasters_ClientInvoiceId",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Deleting an expense deletes the lines that use it.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetails_Expenses_ExpenseId",
                        column: x => x.ExpenseId,
                        principalTable: "Expenses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // No onDelete is given, so EF Core uses NoAction and a payment cannot be
                    // deleted while a line refers to it. The name is cut short with a trailing ~,
                    // so any drop must match it exactly.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetails_ProjectSupplierPayments_SupplierPayme~",
                        column: x => x.SupplierPaymentId,
                        principalTable: "ProjectSupplierPayments",
                        principalColumn: "Id");
                    // Deleting a project deletes its invoice lines.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetails_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The column is not nullable, so every line belongs to a supplier invoice, and
                    // deleting that invoice deletes its lines.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetails_SupplierInvoices_SupplierInvoiceId",
                        column: x => x.SupplierInvoiceId,
                        principalTable: "SupplierInvoices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // This key is also NoAction, so a legal document stays while any line names
                    // it. Because OrderId is nullable, lines without a legal document are allowed.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetails_SupplierLegalDocuments_OrderId",
                        column: x => x.OrderId,
                        principalTable: "SupplierLegalDocuments",
                        principalColumn: "Id");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // PartialUpdate202305060131 drops this index by name after removing the client invoice
            // foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_ClientInvoiceId",
                table: "SupplierInvoiceDetails",
                column: "ClientInvoiceId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_ExpenseId",
                table: "SupplierInvoiceDetails",
                column: "ExpenseId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_OrderId",
                table: "SupplierInvoiceDetails",
                column: "OrderId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_ProjectId",
                table: "SupplierInvoiceDetails",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_SupplierInvoiceId",
                table: "SupplierInvoiceDetails",
                column: "SupplierInvoiceId");

            // The unique index links each payment to at most one line. MySQL lets a unique index
            // hold many NULLs, so any number of lines can have no payment.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceDetails_SupplierPaymentId",
                table: "SupplierInvoiceDetails",
                column: "SupplierPaymentId",
                unique: true);

            // The DateTime column is datetime(0), so fractional seconds are not kept. Solved
            // defaults to false, so a row inserted without it starts unsolved.
            migrationBuilder.CreateTable(
                name: "SupplierInvoiceIssues",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierInvoiceId = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Solved = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierInvoiceIssues", x => x.Id);
                    // Deleting a supplier invoice deletes its issues as well as its lines.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceIssues_SupplierInvoices_SupplierInvoiceId",
                        column: x => x.SupplierInvoiceId,
                        principalTable: "SupplierInvoices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierInvoiceIssues_SupplierInvoiceId",
                table: "SupplierInvoiceIssues",
                column: "SupplierInvoiceId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Issues refer only to SupplierInvoices, so dropping them first is not forced by any
            // key here.
            migrationBuilder.DropTable(
                name: "SupplierInvoiceIssues");

            // The invoice lines must be dropped before SupplierLegalDocuments, because MySQL
            // refuses to drop a table that a foreign key still references.
            migrationBuilder.DropTable(
                name: "SupplierInvoiceDetails");

            migrationBuilder.DropTable(
                name: "SupplierLegalDocuments");
        }

        /// <summary>
        /// EF Core creates migrations by reflection, so a public parameterless constructor must
        /// stay.
        /// </summary>
        public PartialUpdate202304090132()
        {
        }
    }
}
