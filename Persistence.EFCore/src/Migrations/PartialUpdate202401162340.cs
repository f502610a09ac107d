/*
 * Extends the ProjectStaff table so each row carries an employee, a project, a date range, a
 * position, a work modality and two percentages, and rewrites the LastUpdate value on four
 * CurrencyTypes rows. Up adds the columns first, then the indexes, then the cascading foreign
 * keys, because each constraint needs its column to exist already. Down reverses this in the
 * opposite order: foreign keys, indexes, columns, then the earlier LastUpdate values. The
 * attributes tie the class to TelnelorContext and give it the migration id that EF Core records
 * once the migration has been applied.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240117044058_PartialUpdate202401162340")]
    public partial class PartialUpdate202401162340 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-null, rows already in the table receive 0. decimal(18,4)
            // keeps four places after the point and up to fourteen before it, so 12.34567 is
            // stored as 12.3457.
            migrationBuilder.AddColumn<decimal>(
                name: "ClientCostPct",
                table: "ProjectStaff",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            // Existing rows get 0 here, so the foreign key added further down can only be created
            // on a non-empty table if an Employees row with Id 0 exists.
            migrationBuilder.AddColumn<int>(
                name: "EmployeeId",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // datetime(0) keeps whole seconds only. Existing rows get the minimum DateTime value
            // as their start.
            migrationBuilder.AddColumn<DateTime>(
                name: "FromDate",
                table: "ProjectStaff",
                type: "datetime(0)",
                precision: 0,
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Position gets the same non-null int shape, with 0 on existing rows.
            migrationBuilder.AddColumn<int>(
                name: "Position",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // This has the same precondition as EmployeeId, but against the Projects table once
            // its foreign key is added.
            migrationBuilder.AddColumn<int>(
                name: "ProjectId",
                table: "ProjectStaff",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // tinyint unsigned allows 0 to 255. Unlike the int columns, the default here is 1, so
            // existing rows start with modality 1.
            migrationBuilder.AddColumn<byte>(
                name: "ProjectWorkModality",
                table: "ProjectStaff",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            // The end of the range gets the same second precision and minimum default as FromDate.
            migrationBuilder.AddColumn<DateTime>(
                name: "ToDate",
                table: "ProjectStaff",
                type: "datetime(0)",
                precision: 0,
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // WorkingPct uses the same precision, rounding and zero default as ClientCostPct.
            migrationBuilder.AddColumn<decimal>(
                name: "WorkingPct",
                table: "ProjectStaff",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            // This sets LastUpdate on the CurrencyTypes row with Id 1. Each tick is 100 ns, so
            // AddTicks(7534) adds 753.4 microseconds to the millisecond value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 40, 56, 660, DateTimeKind.Local).AddTicks(7534));

            // Rows 2 to 4 get the same base time with slightly larger tick offsets.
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

            // The index is not unique, so one employee may appear in many ProjectStaff rows.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId");

            // The ProjectId index is likewise non-unique, so it backs lookups by project and the
            // foreign key below.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_ProjectId",
                table: "ProjectStaff",
                column: "ProjectId");

            // With Cascade, deleting an Employees row also deletes every ProjectStaff row that
            // points to it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Deleting a project removes its staff rows in the same way.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys are dropped before their indexes and columns, because the constraints
            // depend on both.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff");

            // Indexes are dropped only once no foreign key relies on them.
            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_ProjectId",
                table: "ProjectStaff");

            // Dropping the columns discards their data, so running Up again fills these columns
            // with their defaults rather than the lost values.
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

            // These updates restore the LastUpdate values from before Up, so Up followed by Down
            // leaves these four rows as they were.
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

            // Row 4 is the last of the four reverted rows. Down touches no other CurrencyTypes
            // data.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 38, 42, 460, DateTimeKind.Local).AddTicks(8936));
        }
    }
}
