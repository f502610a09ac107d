/*
 * An EF Core migration. Going up, it removes the ProjectStaff table's two foreign keys, its
 * composite primary key and its EmployeeId index, then rewrites the LastUpdate seed value of
 * CurrencyTypes rows 1 to 4. Going down, it restores those constraints and the earlier timestamps,
 * so Down must stay the mirror of Up for a rollback to return the schema to its prior shape.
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
    [Migration("20240117043127_PartialUpdate202401162329")]
    public partial class PartialUpdate202401162329 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped before the primary key and index, so no constraint
            // still refers to those when they are removed.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff");

            // Up adds no replacement key, so after it runs the database no longer uses this key to
            // reject duplicate ProjectId and EmployeeId pairs.
            migrationBuilder.DropPrimaryKey(
                name: "PK_ProjectStaff",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff");

            // AddTicks counts 100-nanosecond units, so 1321 ticks puts row 1 about 0.13 ms past
            // 23:31:25.424. The four rows differ only in these tick offsets.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 31, 25, 424, DateTimeKind.Local).AddTicks(1321));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 31, 25, 424, DateTimeKind.Local).AddTicks(2749));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 31, 25, 424, DateTimeKind.Local).AddTicks(2765));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 31, 25, 424, DateTimeKind.Local).AddTicks(2768));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down rebuilds the composite key first. This fails if duplicate ProjectId and
            // EmployeeId pairs were written while the key was absent.
            migrationBuilder.AddPrimaryKey(
                name: "PK_ProjectStaff",
                table: "ProjectStaff",
                columns: new[] { "ProjectId", "EmployeeId" });

            // These restore the earlier seed values, about four minutes before Up's (23:27:22
            // against 23:31:25).
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 27, 22, 628, DateTimeKind.Local).AddTicks(8693));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 27, 22, 628, DateTimeKind.Local).AddTicks(9765));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 27, 22, 628, DateTimeKind.Local).AddTicks(9779));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 27, 22, 628, DateTimeKind.Local).AddTicks(9783));

            // The index is recreated before the foreign key on EmployeeId, in the reverse of Up's
            // drop order.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId");

            // With Cascade, deleting an Employees row also deletes that employee's ProjectStaff
            // rows.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // With Cascade, deleting a Projects row likewise removes its ProjectStaff rows.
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
