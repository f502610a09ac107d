/*
 * Up gives ProjectStaff a bigint surrogate key, refreshes the seeded LastUpdate values of the four
 * CurrencyTypes rows, and links ProjectStaff to Employees and Projects through indexed foreign
 * keys. Down undoes those steps and writes back the earlier LastUpdate values. The order inside
 * each method matters. In Up, the column must exist before it becomes the key, and the key must
 * exist before the identity is set. In Down, the foreign keys are removed before the indexes they
 * use, and the primary key before its column.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240117043455_PartialUpdate202401162334")]
    public partial class PartialUpdate202401162334 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in ProjectStaff need a value when it is
            // added, and defaultValue gives every one of them 0.
            migrationBuilder.AddColumn<long>(
                    name: "Id",
                    table: "ProjectStaff",
                    type: "bigint",
                    nullable: false,
                    defaultValue: 0L);

            // The constraint name PK_ProjectStaff is the one Down passes to DropPrimaryKey, so the
            // two must stay in step.
            migrationBuilder.AddPrimaryKey(
                name: "PK_ProjectStaff",
                table: "ProjectStaff",
                column: "Id");

            // MySQL refuses AUTO_INCREMENT on a column that is not yet a key, so the identity is
            // set only now.
            migrationBuilder.AlterColumn<long>(
                    name: "Id",
                    table: "ProjectStaff",
                    type: "bigint",
                    nullable: false,
                    oldClrType: typeof(long),
                    oldType: "bigint")
                .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn);

            // AddTicks adds precision below the millisecond, at 100 ns per tick: 184 ms plus 7160
            // ticks gives 184.7160 ms. The three updates that follow use the same pattern for keys
            // 2 to 4, with slightly different tick counts.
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

            // InnoDB needs an index on each foreign key column. Creating the indexes here under
            // explicit names lets Down drop them by those names.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId");

            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_ProjectId",
                table: "ProjectStaff",
                column: "ProjectId");

            // With NoAction on delete, removing an Employee still referenced by a ProjectStaff row
            // is rejected, while a change to that Employee's Id cascades into EmployeeId. Adding
            // the constraint fails if any existing EmployeeId has no matching Employees row.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction,
                onUpdate: ReferentialAction.Cascade);

            // Projects gets the same rules: deletes are blocked while staff rows refer to a
            // project, and updates to its key cascade into ProjectId.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction,
                onUpdate: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped first because MySQL will not drop an index that a
            // foreign key still relies on.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropForeignKey(
                name: "FK_ProjectStaff_Projects_ProjectId",
                table: "ProjectStaff");

            // The primary key is removed while the Id column still exists, and the column is
            // dropped later, once nothing refers to it.
            migrationBuilder.DropPrimaryKey(
                name: "PK_ProjectStaff",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff");

            migrationBuilder.DropIndex(
                name: "IX_ProjectStaff_ProjectId",
                table: "ProjectStaff");

            migrationBuilder.DropColumn(
                name: "Id",
                table: "ProjectStaff");

            // These four updates put back the LastUpdate values that were in place before Up ran,
            // with tick offsets such as 1321, which is 132.1 microseconds.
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
    }
}
