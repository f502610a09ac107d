/*
 * Adds three required file-path columns to ClientInvoiceCancellations and refreshes the LastUpdate
 * seed value of four CurrencyTypes rows. EF Core runs Up when this migration is applied and Down
 * when it is reverted. The DbContext attribute binds it to TelnelorContext, and the Migration
 * attribute's id sets its place in the ordered chain of migrations. Down undoes both kinds of
 * change, so applying and then reverting leaves the schema and the seed timestamps as they were
 * before.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230425195039_PartialUpdate202304251550")]
    public partial class PartialUpdate202304251550 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each new column is non-nullable, so a default is needed to fill the column in rows
            // that already exist, and stored paths must fit within 150 characters.
            migrationBuilder.AddColumn<string>(
                name: "CanceledDocumentFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape as the column above, so all three path columns share one length limit and
            // character set.
            migrationBuilder.AddColumn<string>(
                name: "ClientRequestFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AddColumn<string>(
                name: "SupportEmailFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each UpdateData targets one seeded row by primary key, and AddTicks adds precision
            // finer than the millisecond argument, so the stored value matches the model's seed
            // data exactly.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 15, 50, 37, 172, DateTimeKind.Local).AddTicks(6037));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 15, 50, 37, 172, DateTimeKind.Local).AddTicks(7395));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 15, 50, 37, 172, DateTimeKind.Local).AddTicks(7416));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 15, 50, 37, 172, DateTimeKind.Local).AddTicks(7421));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards every path written into them after Up ran, and
            // reapplying Up brings back only the default value.
            migrationBuilder.DropColumn(
                name: "CanceledDocumentFilePath",
                table: "ClientInvoiceCancellations");

            migrationBuilder.DropColumn(
                name: "ClientRequestFilePath",
                table: "ClientInvoiceCancellations");

            migrationBuilder.DropColumn(
                name: "SupportEmailFilePath",
                table: "ClientInvoiceCancellations");

            // These values restore the LastUpdate seeds that were in place before Up ran. They
            // touch a different table from the dropped columns, so the order of the two groups of
            // steps does not matter.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 15, 37, 39, 109, DateTimeKind.Local).AddTicks(2074));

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

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 25, 15, 37, 39, 109, DateTimeKind.Local).AddTicks(3644));
        }
    }
}
