/*
 * Links each ProjectSupplierLegalDocuments row to a new SupplierDeliveryType lookup table through
 * a required DeliveryTypeId column, seeds that table with three rows, and rewrites LastUpdate on
 * CurrencyTypes rows 1 to 4. Up adds the column, creates and fills the lookup table, then indexes
 * the column and adds the foreign key. That order means the key is checked only once the row it
 * needs exists. Down undoes the schema in reverse dependency order and puts back the earlier
 * LastUpdate values.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20260201163121_PartialUpdate202602011130")]
    public partial class PartialUpdate202602011130 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows that already exist receive 1 here, which is one of the seeded Ids.
            migrationBuilder.AddColumn<int>(
                name: "DeliveryTypeId",
                table: "ProjectSupplierLegalDocuments",
                type: "int",
                nullable: false,
                defaultValue: 1);

            // Id is an auto-increment column, and Description is a required utf8mb4 string of up
            // to 150 characters. Status falls back to 1 when an insert leaves it out.
            migrationBuilder.CreateTable(
                name: "SupplierDeliveryType",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierDeliveryType", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Only rows 1 to 4 of CurrencyTypes get a fixed LastUpdate each, and any other rows
            // are left untouched.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(1713));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(2193));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(2198));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(2199));

            // The Ids are given explicitly even though the column is auto-increment, so that they
            // match the default of 1 already written to DeliveryTypeId. MySQL then continues later
            // generated Ids after the highest stored one, here from 4.
            migrationBuilder.InsertData(
                table: "SupplierDeliveryType",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Remoto", (byte)1 },
                    { 2, "Con servicio en sitio", (byte)1 },
                    { 3, "Solo producto", (byte)1 }
                });

            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierLegalDocuments_DeliveryTypeId",
                table: "ProjectSupplierLegalDocuments",
                column: "DeliveryTypeId");

            // The key is added only after the seed rows exist, because existing documents already
            // hold DeliveryTypeId 1 and would otherwise have no matching row. Restrict makes
            // deleting a delivery type fail while any document still points to it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectSupplierLegalDocuments_SupplierDeliveryType_DeliveryT~",
                table: "ProjectSupplierLegalDocuments",
                column: "DeliveryTypeId",
                principalTable: "SupplierDeliveryType",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key must go first, because the lookup table cannot be dropped while a foreign
            // key in another table still references it. The name, tilde included, has to match the
            // one Up created.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectSupplierLegalDocuments_SupplierDeliveryType_DeliveryT~",
                table: "ProjectSupplierLegalDocuments");

            migrationBuilder.DropTable(
                name: "SupplierDeliveryType");

            // The index is removed only after the foreign key on the same column is gone.
            migrationBuilder.DropIndex(
                name: "IX_ProjectSupplierLegalDocuments_DeliveryTypeId",
                table: "ProjectSupplierLegalDocuments");

            // Dropping the column discards every document's delivery type, and running Up again
            // sets them all back to 1.
            migrationBuilder.DropColumn(
                name: "DeliveryTypeId",
                table: "ProjectSupplierLegalDocuments");

            // Restores the LastUpdate values that rows 1 to 4 held before Up overwrote them.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(4475));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(5088));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(5093));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 8, 13, 16, 27, 9, 692, DateTimeKind.Local).AddTicks(5095));
        }
    }
}
