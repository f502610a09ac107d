/*
 * Links each EmployeeExtensions row to a TelnelorUnits row through a new required
 * DifferentialSchemeId column, which gets an index and a foreign key. Up adds the column, rewrites
 * the seeded LastUpdate values of four CurrencyTypes rows, then builds the index and the
 * constraint. Down removes them in reverse order and puts the earlier LastUpdate values back.
 * Migration tooling calls Up when applying the migration and Down when reverting it.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Persistence.EFCore.Migrations;
#nullable disable

namespace Persistence.EFCore.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(TelnelorContext))]
    [Migration("20230212055512_PartialUpdate202302120054")]
    public partial class PartialUpdate202302120054 : Migration
    {
        /// <summary>
        /// Steps run in the listed order, and the column has to exist before the index and foreign
        /// key below can refer to it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable with a default of 0, so rows already in the table are
            // filled with 0 and the add does not fail on them.
            migrationBuilder.AddColumn<int>(
                name: "DifferentialSchemeId",
                table: "EmployeeExtensions",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Only the LastUpdate column of the row with key 1 changes, and AddTicks adds
            // 100-nanosecond units beyond the milliseconds given to the constructor. The next
            // three calls do the same for keys 2, 3 and 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 0, 55, 10, 209, DateTimeKind.Local).AddTicks(3924));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 0, 55, 10, 209, DateTimeKind.Local).AddTicks(5112));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 0, 55, 10, 209, DateTimeKind.Local).AddTicks(5130));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 0, 55, 10, 209, DateTimeKind.Local).AddTicks(5134));

            // This is a plain, non-unique index, because many employee extensions may point at the
            // same unit.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_DifferentialSchemeId",
                table: "EmployeeExtensions",
                column: "DifferentialSchemeId");

            // Existing rows were given 0 by the column's default, so this constraint can only be
            // created if TelnelorUnits holds a row with Id 0 or EmployeeExtensions is empty.
            // Restrict blocks deleting a unit that any employee extension still references.
            migrationBuilder.AddForeignKey(
                name: "FK_EmployeeExtensions_TelnelorUnits_DifferentialSchemeId",
                table: "EmployeeExtensions",
                column: "DifferentialSchemeId",
                principalTable: "TelnelorUnits",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first because it depends on the column that the call after
            // next removes.
            migrationBuilder.DropForeignKey(
                name: "FK_EmployeeExtensions_TelnelorUnits_DifferentialSchemeId",
                table: "EmployeeExtensions");

            migrationBuilder.DropIndex(
                name: "IX_EmployeeExtensions_DifferentialSchemeId",
                table: "EmployeeExtensions");

            // Dropping the column discards every stored DifferentialSchemeId value, and applying
            // Up again refills them with 0.
            migrationBuilder.DropColumn(
                name: "DifferentialSchemeId",
                table: "EmployeeExtensions");

            // Restores the LastUpdate values that the four seeded rows held before Up ran, for
            // keys 1 to 4 in turn.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 9, 2, 4, 23, 944, DateTimeKind.Local).AddTicks(9218));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 9, 2, 4, 23, 945, DateTimeKind.Local).AddTicks(457));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 9, 2, 4, 23, 945, DateTimeKind.Local).AddTicks(476));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 9, 2, 4, 23, 945, DateTimeKind.Local).AddTicks(480));
        }
    }
}
