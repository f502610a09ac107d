using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Storage;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240117043844_PartialUpdate202401162338")]
    public partial class PartialUpdate202401162338 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_ProjectId",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "ClientCostPct",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "FromDate",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "Position",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "ProjectId",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "ProjectWorkModality",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "ToDate",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "WorkingPct",
                table: "ProjectStaff");

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 38, 42, 460, DateTimeKind.Local).AddTicks(7928));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 38, 42, 460, DateTimeKind.Local).AddTicks(8921));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 38, 42, 460, DateTimeKind.Local).AddTicks(8933));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 38, 42, 460, DateTimeKind.Local).AddTicks(8936));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<decimal>(
                name: "ClientCostPct",
                table: "ProjectStaff",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<int>(
                name: "EmployeeId",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<DateTime>(
                name: "FromDate",
                table: "ProjectStaff",
                type: "datetime(0)",
                precision: 0,
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<int>(
                name: "Position",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ProjectId",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<byte>(
                name: "ProjectWorkModality",
                table: "ProjectStaff",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            migrationBuilder.AddColumn<DateTime>(
                name: "ToDate",
                table: "ProjectStaff",
                type: "datetime(0)",
                precision: 0,
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<decimal>(
                name: "WorkingPct",
                table: "ProjectStaff",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 34, 53, 184, DateTimeKind.Local).AddTicks(7160));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 34, 53, 184, DateTimeKind.Local).AddTicks(8125));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 34, 53, 184, DateTimeKind.Local).AddTicks(8137));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 34, 53, 184, DateTimeKind.Local).AddTicks(8140));

            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId");

            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_ProjectId",
                table: "ProjectStaff",
                column: "ProjectId");

            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
