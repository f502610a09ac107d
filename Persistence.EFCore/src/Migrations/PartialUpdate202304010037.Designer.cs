#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230401043901_PartialUpdate202304010037")]
    public partial class PartialUpdate202304010037 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "IsRefundable",
                table: "ProjectSupplierLegalDocuments",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsRefundable",
                table: "ProjectClientLegalDocuments",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "ClientPaymentId",
                table: "FinancialReportSection2Details",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "ProjectId",
                table: "FinancialReportSection2Details",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 1, 0, 38, 59, 614, DateTimeKind.Local).AddTicks(6841));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 1, 0, 38, 59, 614, DateTimeKind.Local).AddTicks(8134));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 1, 0, 38, 59, 614, DateTimeKind.Local).AddTicks(8153));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 4, 1, 0, 38, 59, 614, DateTimeKind.Local).AddTicks(8157));

            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection2Details_ClientPaymentId",
                table: "FinancialReportSection2Details",
                column: "ClientPaymentId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection2Details_ProjectId",
                table: "FinancialReportSection2Details",
                column: "ProjectId");

            migrationBuilder.AddForeignKey(
                name: "FK_FinancialReportSection2Details_ProjectClientPayments_ClientP~",
                table: "FinancialReportSection2Details",
                column: "ClientPaymentId",
                principalTable: "ProjectClientPayments",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_FinancialReportSection2Details_Projects_ProjectId",
                table: "FinancialReportSection2Details",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_FinancialReportSection2Details_ProjectClientPayments_ClientP~",
                table: "FinancialReportSection2Details");

            migrationBuilder.DropForeignKey(
                name: "FK_FinancialReportSection2Details_Projects_ProjectId",
                table: "FinancialReportSection2Details");

            migrationBuilder.DropIndex(
                name: "IX_FinancialReportSection2Details_ClientPaymentId",
                table: "FinancialReportSection2Details");

            migrationBuilder.DropIndex(
                name: "IX_FinancialReportSection2Details_ProjectId",
                table: "FinancialReportSection2Details");

            migrationBuilder.DropColumn(
                name: "IsRefundable",
                table: "ProjectSupplierLegalDocuments");

            migrationBuilder.DropColumn(
                name: "IsRefundable",
                table: "ProjectClientLegalDocuments");

            migrationBuilder.DropColumn(
                name: "ClientPaymentId",
                table: "FinancialReportSection2Details");

            migrationBuilder.DropColumn(
                name: "ProjectId",
                table: "FinancialReportSection2Details");

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(3356));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(5328));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(5355));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 3, 25, 11, 41, 5, 684, DateTimeKind.Local).AddTicks(5361));
        }
    }
}
