#nullable disable

using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202305060131 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "SupplierInvoiceDetail_ClientInvoice",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int comment ''", nullable: false, comment: "")
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientInvoiceId = table.Column<int>(type: "int comment ''", nullable: false, comment: ""),
                    SupplierInvoiceDetailId = table.Column<int>(type: "int comment ''", nullable: false, comment: "关联的supplier发票")
                },
                constraints: table =>
                {
                    // The key is the pair of invoice ids, not Id, so inserting the same client
                    // invoice and supplier line twice fails; Id stays an identity column outside
                    // the key.
                    table.PrimaryKey("PK_SupplierInvoiceDetail_ClientInvoice", x => new { x.ClientInvoiceId, x.SupplierInvoiceDetailId });
                    // Deleting a client invoice removes its links. The name is cut to MySQL's
                    // 64-character limit, so keep it as written for later steps that refer to it.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetail_ClientInvoice_ClientInvoiceMasters_Cli~",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a supplier invoice line removes its links.
                    table.ForeignKey(
                        name: "FK_SupplierInvoiceDetail_ClientInvoice_SupplierInvoiceDetails_S~",
                        column: x => x.SupplierInvoiceDetailId,
                        principalTable: "SupplierInvoiceDetails",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");
        }
    }
}
