/*
 * Adds a table of file records for supplier legal documents and rewrites the LastUpdate seed
 * values of four CurrencyTypes rows. Up creates the table with its foreign key, updates the
 * currency rows, then indexes the new key column. Down drops the table and writes back the earlier
 * values, so the two methods must stay mirrored.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240709052056_PartialUpdate202407090120")]
    public partial class PartialUpdate202407090120 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is an auto-increment identity column. FileName and Path are capped at 192
            // characters, while FileExtention is unbounded text. All three text columns may be
            // null and use the utf8mb4 character set.
            migrationBuilder.CreateTable(
                name: "SupplierLegalDocumentFiles",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierLegalDocumentId = table.Column<int>(type: "int", nullable: false),
                    FileName = table.Column<string>(type: "varchar(192)", maxLength: 192, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Path = table.Column<string>(type: "varchar(192)", maxLength: 192, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FileExtention = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierLegalDocumentFiles", x => x.Id);
                    // Each file row must point at an existing ProjectSupplierLegalDocuments row.
                    // Deleting that document also deletes its file rows, so callers need no
                    // separate cleanup.
                    table.ForeignKey(
                        name: "FK_SupplierLegalDocumentFiles_ProjectSupplierLegalDocuments_Sup~",
                        column: x => x.SupplierLegalDocumentId,
                        principalTable: "ProjectSupplierLegalDocuments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The four rows get nearly equal values that differ only through AddTicks. A tick is
            // 100 nanoseconds, so AddTicks(295) adds 29.5 microseconds and AddTicks(740) adds 74
            // microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 9, 1, 20, 55, 191, DateTimeKind.Local).AddTicks(295));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 9, 1, 20, 55, 191, DateTimeKind.Local).AddTicks(740));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 9, 1, 20, 55, 191, DateTimeKind.Local).AddTicks(744));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 9, 1, 20, 55, 191, DateTimeKind.Local).AddTicks(746));

            // This indexes the foreign key column, which speeds up finding all files of one
            // document, including the lookup a cascade delete does. It must run after CreateTable
            // because it names the new table.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierLegalDocumentFiles_SupplierLegalDocumentId",
                table: "SupplierLegalDocumentFiles",
                column: "SupplierLegalDocumentId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key, foreign key and index, so no
            // separate drop steps are needed. Any stored file rows are lost.
            migrationBuilder.DropTable(
                name: "SupplierLegalDocumentFiles");

            // Each row is matched by the same Id as in Up and gets back the value it held before
            // Up ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(2410));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(3090));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(3097));

            // Both methods touch only Ids 1 to 4, so other currency rows keep their LastUpdate in
            // either direction.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(3099));
        }
    }
}
