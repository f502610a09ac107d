using System;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230307163825_PartialUpdate202303071138")]
    public partial class PartialUpdate202303071138 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "ReportDescription",
                table: "LegalDocumentStatuses",
                type: "varchar(150)",
                maxLength: 150,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 675, DateTimeKind.Local).AddTicks(6066));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 7, 11, 38, 22, 676, DateTimeKind.Local).AddTicks(820));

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

            migrationBuilder.UpdateData(
                table: "LegalDocumentStatuses",
                keyColumn: "Id",
                keyValue: 1,
                column: "ReportDescription",
                value: "Proposal signed");

            migrationBuilder.UpdateData(
                table: "LegalDocumentStatuses",
                keyColumn: "Id",
                keyValue: 2,
                column: "ReportDescription",
                value: "Out for signature");

            migrationBuilder.UpdateData(
                table: "LegalDocumentStatuses",
                keyColumn: "Id",
                keyValue: 3,
                column: "ReportDescription",
                value: "Out for signature");

            migrationBuilder.UpdateData(
                table: "LegalDocumentStatuses",
                keyColumn: "Id",
                keyValue: 4,
                column: "ReportDescription",
                value: "Out for signature");

            migrationBuilder.UpdateData(
                table: "LegalDocumentStatuses",
                keyColumn: "Id",
                keyValue: 5,
                column: "ReportDescription",
                value: "Out for signature");

            migrationBuilder.UpdateData(
                table: "LegalDocumentStatuses",
                keyColumn: "Id",
                keyValue: 6,
                column: "ReportDescription",
                value: "Fully executed");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ReportDescription",
                table: "LegalDocumentStatuses");

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(4413));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(6035));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(6050));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 1, 1, 6, 30, 702, DateTimeKind.Local).AddTicks(6054));
        }
    }
}
