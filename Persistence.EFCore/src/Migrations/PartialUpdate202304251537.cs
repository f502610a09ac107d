/*
 * Adds file-path columns to three document and invoice tables and rewrites the LastUpdate value of
 * four CurrencyTypes rows, and Down reverses both. Up adds six non-nullable varchar(150) utf8mb4
 * columns and then updates rows Id 1 through 4. Down drops the same six columns and writes fixed
 * earlier LastUpdate values back to the same four rows. The DbContext attribute binds this
 * migration to TelnelorContext, and the Migration identifier sets its place in the ordered
 * migration history.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations;

[DbContext(typeof(TelnelorContext))]
[Migration("20230425193741_PartialUpdate202304251537")]
public partial class PartialUpdate202304251537 : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Because the column is NOT NULL, rows that already exist need a value, so defaultValue ""
        // fills them with an empty string instead of failing the ALTER. maxLength 150 keeps the
        // model's length in line with varchar(150). utf8mb4 is MySQL's character set that covers
        // 4-byte Unicode characters.
        migrationBuilder.AddColumn<string>(
            name: "FilePath",
            table: "ProjectSupplierLegalDocuments",
            type: "varchar(150)",
            maxLength: 150,
            nullable: false,
            defaultValue: "")
            .Annotation("MySql:CharSet", "utf8mb4");

        // This uses the same FilePath name and shape as the previous column, but on a different
        // table, so the two names do not clash.
        migrationBuilder.AddColumn<string>(
            name: "FilePath",
            table: "ClientLegalDocumentFiles",
            type: "varchar(150)",
            maxLength: 150,
            nullable: false,
            defaultValue: "")
            .Annotation("MySql:CharSet", "utf8mb4");

        // ClientInvoiceMasters receives four path columns: PDF and XML paths for the invoice and
        // for the payment complement. Each column is added as its own operation with the same
        // empty-string default.
        migrationBuilder.AddColumn<string>(
            name: "InvoicePdfFilePath",
            table: "ClientInvoiceMasters",
            type: "varchar(150)",
            maxLength: 150,
            nullable: false,
            defaultValue: "")
            .Annotation("MySql:CharSet", "utf8mb4");

        migrationBuilder.AddColumn<string>(
            name: "InvoiceXmlFilePath",
            table: "ClientInvoiceMasters",
            type: "varchar(150)",
            maxLength: 150,
            nullable: false,
            defaultValue: "")
            .Annotation("MySql:CharSet", "utf8mb4");

        migrationBuilder.AddColumn<string>(
            name: "PaymentComplementPdfFilePath",
            table: "ClientInvoiceMasters",
            type: "varchar(150)",
            maxLength: 150,
            nullable: false,
            defaultValue: "")
            .Annotation("MySql:CharSet", "utf8mb4");

        // This is the last of the four ClientInvoiceMasters columns. Down has to drop all four.
        migrationBuilder.AddColumn<string>(
            name: "PaymentComplementXmlFilePath",
            table: "ClientInvoiceMasters",
            type: "varchar(150)",
            maxLength: 150,
            nullable: false,
            defaultValue: "")
            .Annotation("MySql:CharSet", "utf8mb4");

        // UpdateData matches on Id and changes only LastUpdate. If no row has Id 1, the update
        // affects zero rows and does not raise an error. AddTicks counts 100-nanosecond units, so
        // 2074 ticks adds 207.4 microseconds to the base time.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2023, 4, 25, 15, 37, 39, 109, DateTimeKind.Local).AddTicks(2074));

        // Each row gets its own tick offset: 3621 ticks here is 362.1 microseconds.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2023, 4, 25, 15, 37, 39, 109, DateTimeKind.Local).AddTicks(3621));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2023, 4, 25, 15, 37, 39, 109, DateTimeKind.Local).AddTicks(3639));

        // Id 4 is the last of the four currency rows that Up touches.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2023, 4, 25, 15, 37, 39, 109, DateTimeKind.Local).AddTicks(3644));
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards every path stored in it, so rolling back loses that data.
        migrationBuilder.DropColumn(
            name: "FilePath",
            table: "ProjectSupplierLegalDocuments");

        migrationBuilder.DropColumn(
            name: "FilePath",
            table: "ClientLegalDocumentFiles");

        // These are the four invoice path columns, removed one at a time.
        migrationBuilder.DropColumn(
            name: "InvoicePdfFilePath",
            table: "ClientInvoiceMasters");

        migrationBuilder.DropColumn(
            name: "InvoiceXmlFilePath",
            table: "ClientInvoiceMasters");

        migrationBuilder.DropColumn(
            name: "PaymentComplementPdfFilePath",
            table: "ClientInvoiceMasters");

        migrationBuilder.DropColumn(
            name: "PaymentComplementXmlFilePath",
            table: "ClientInvoiceMasters");

        // Down writes fixed LastUpdate values, not whatever the row held before Up ran.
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

        // Id 4 is restored in the same way as Ids 1 through 3.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2023, 4, 15, 0, 29, 26, 121, DateTimeKind.Local).AddTicks(2457));
    }
}
