/*
 * Applies an Entity Framework Core migration with two independent changes, and Down reverses both
 * in the same order. Up removes the FileName and FilePath columns from
 * ProjectSupplierLegalDocuments and overwrites the LastUpdate value of the CurrencyTypes rows with
 * Id 1 to 4. Down adds both columns back and writes the earlier LastUpdate values to those rows.
 * Down recreates only the columns, so data dropped by Up is not recovered.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using System;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240715041010_PartialUpdate202407150010")]
    public partial class PartialUpdate202407150010 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes every stored file name. Down can re-add the column but
            // not its contents.
            migrationBuilder.DropColumn(
                name: "FileName",
                table: "ProjectSupplierLegalDocuments");

            // Drops the FilePath column from the same table, which has the same effect on its
            // data.
            migrationBuilder.DropColumn(
                name: "FilePath",
                table: "ProjectSupplierLegalDocuments");

            // Each UpdateData call becomes an UPDATE filtered on the Id key. If no row has that
            // Id, nothing changes and no error is raised.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(741));

            // The tick offsets differ from row to row, so each row gets a distinct value. One tick
            // is 100 ns, so AddTicks(1190) adds 119 microseconds to the base time.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(1190));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(1194));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(1196));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Re-adds FileName as a required varchar(222) column. The MySql:CharSet annotation
            // stores it as utf8mb4.
            migrationBuilder.AddColumn<string>(
                name: "FileName",
                table: "ProjectSupplierLegalDocuments",
                type: "varchar(222)",
                maxLength: 222,
                nullable: false)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Re-adds FilePath with the same type, length, nullability and character set as
            // FileName.
            migrationBuilder.AddColumn<string>(
                name: "FilePath",
                table: "ProjectSupplierLegalDocuments",
                type: "varchar(222)",
                maxLength: 222,
                nullable: false)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Writes back the LastUpdate value this row held before Up ran. The other three
            // updates do the same for Ids 2 to 4.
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
        }
    }
}
