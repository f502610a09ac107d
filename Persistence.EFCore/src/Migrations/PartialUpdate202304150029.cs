/*
 * Adds a small-integer PaymentDays column to two supplier tables and a nullable ContractFile text
 * column to SupplierInvoiceDetails, and rewrites the LastUpdate value of four CurrencyTypes rows.
 * Up applies these changes and Down drops the same three columns and writes other fixed LastUpdate
 * values to the same rows. The DbContext and Migration attributes bind the class to
 * TelnelorContext and give EF Core the identifier it uses to order this step and record it in the
 * migrations history.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230415042928_PartialUpdate202304150029")]
    public partial class PartialUpdate202304150029 : Migration
    {
        /// <summary>
        /// Schema changes run first, then the row updates, all through the same MigrationBuilder.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-nullable with default 0, so rows already in the table get 0 instead of breaking
            // the NOT NULL rule. smallint holds -32768 to 32767.
            migrationBuilder.AddColumn<short>(
                name: "PaymentDays",
                table: "SupplierLegalDocuments",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            // Nullable, so existing rows simply stay null and need no default. The annotation sets
            // the MySQL character set of the longtext column to utf8mb4.
            migrationBuilder.AddColumn<string>(
                name: "ContractFile",
                table: "SupplierInvoiceDetails",
                type: "longtext",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AddColumn<short>(
                name: "PaymentDays",
                table: "SupplierInvoiceDetails",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            // Each call finds one row by its Id key (1 to 4) and changes only LastUpdate. The
            // different AddTicks offsets give each row its own Local-kind timestamp.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 15, 0, 29, 26, 121, DateTimeKind.Local).AddTicks(684));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 15, 0, 29, 26, 121, DateTimeKind.Local).AddTicks(2428));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 15, 0, 29, 26, 121, DateTimeKind.Local).AddTicks(2452));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 15, 0, 29, 26, 121, DateTimeKind.Local).AddTicks(2457));
        }

        /// <summary>
        /// Dropping the columns discards any PaymentDays or ContractFile data stored since Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "PaymentDays",
                table: "SupplierLegalDocuments");

            migrationBuilder.DropColumn(
                name: "ContractFile",
                table: "SupplierInvoiceDetails");

            migrationBuilder.DropColumn(
                name: "PaymentDays",
                table: "SupplierInvoiceDetails");

            // Writes back fixed LastUpdate values for the same four Ids.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 9, 1, 32, 55, 459, DateTimeKind.Local).AddTicks(9045));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 9, 1, 32, 55, 460, DateTimeKind.Local).AddTicks(458));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 9, 1, 32, 55, 460, DateTimeKind.Local).AddTicks(477));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 9, 1, 32, 55, 460, DateTimeKind.Local).AddTicks(481));
        }
    }
}
