/*
 * An Entity Framework Core migration that removes the employee link and assignment details (dates,
 * percentages, position, work modality) from ProjectStaff, and rewrites the LastUpdate value of
 * the CurrencyTypes seed rows with Id 1 to 4. Up removes the foreign key first, then its index,
 * then the columns. Down runs the same steps in reverse: it re-adds the columns, restores the
 * earlier LastUpdate values, then rebuilds the index and the foreign key. This order matters
 * because the constraint depends on the index and on the EmployeeId column, so each must be added
 * or dropped around the other in this sequence.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(TelnelorContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240117044655_PartialUpdate202401162346")]
    /// <inheritdoc />
    public partial class PartialUpdate202401162346 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped before the index and before the EmployeeId column, because
            // both are still in use while it exists.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff");

            // Dropping these columns discards their stored values. Down only re-creates the
            // columns with default values, so the original data cannot be recovered by rolling
            // back.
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
                name: "ProjectWorkModality",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "ToDate",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "WorkingPct",
                table: "ProjectStaff");

            // Each seed row gets a fixed LastUpdate value. AddTicks adds sub-millisecond
            // precision, at 100 ns per tick. For example, 781 ms plus 9109 ticks (0.9109 ms) gives
            // 52.7819109 seconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 46, 52, 781, DateTimeKind.Local).AddTicks(9109));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 46, 52, 782, DateTimeKind.Local).AddTicks(336));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 46, 52, 782, DateTimeKind.Local).AddTicks(352));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 46, 52, 782, DateTimeKind.Local).AddTicks(356));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Every re-added column is non-nullable, so existing rows take the given default
            // value. Here that default is 0.
            migrationBuilder.AddColumn<decimal>(
                name: "ClientCostPct",
                table: "ProjectStaff",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            // Existing rows receive EmployeeId 0. The foreign key added at the end succeeds only
            // if every row's EmployeeId matches an Employees.Id.
            migrationBuilder.AddColumn<int>(
                name: "EmployeeId",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // The default, year 1 at midnight, equals DateTime.MinValue. The datetime(0) type
            // stores whole seconds only.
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

            // Unlike the other re-added columns, this one defaults to 1, not 0. As an unsigned
            // tinyint it holds values from 0 to 255.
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

            // Restores the LastUpdate values that were in place before Up overwrote them.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 40, 56, 660, DateTimeKind.Local).AddTicks(7534));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 40, 56, 660, DateTimeKind.Local).AddTicks(8788));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 40, 56, 660, DateTimeKind.Local).AddTicks(8803));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 40, 56, 660, DateTimeKind.Local).AddTicks(8807));

            // The index is created after the EmployeeId column exists and before the foreign key
            // that depends on it.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId");

            // With Cascade, deleting an Employees row also deletes every ProjectStaff row that
            // references it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
