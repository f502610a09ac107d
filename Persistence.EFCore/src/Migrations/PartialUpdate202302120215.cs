/*
 * An EF Core migration that makes EmployeeExtensions.DifferentialSchemeId nullable and changes its
 * foreign key to TelnelorUnits from Restrict to SetNull. It also overwrites the LastUpdate value
 * of seeded CurrencyTypes rows 1 to 4. Down reverses each step. Both directions follow the same
 * order: drop the key, alter the column, rewrite the seed timestamps, then add the key back with
 * the other delete rule.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230212071534_PartialUpdate202302120215")]
    public partial class PartialUpdate202302120215 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key is dropped before the column change and added back only at the end, so the
            // constraint is never in force while the column's nullability is being altered.
            migrationBuilder.DropForeignKey(
                name: "FK_EmployeeExtensions_TelnelorUnits_DifferentialSchemeId",
                table: "EmployeeExtensions");

            // Only nullability changes; the type stays int and existing values are kept, so every
            // current reference stays valid for the key added later.
            migrationBuilder.AlterColumn<int>(
                name: "DifferentialSchemeId",
                table: "EmployeeExtensions",
                type: "int",
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int");

            // These UpdateData calls write fixed constants, not the clock at run time, so applying
            // the migration on any database writes the same values. Each one targets a single row
            // by its Id.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 2, 15, 32, 260, DateTimeKind.Local).AddTicks(8542));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 2, 15, 32, 261, DateTimeKind.Local).AddTicks(297));

            // Row 3 gets the same kind of fixed Local-kind value; only its tick offset differs
            // from rows 2 and 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 2, 15, 32, 261, DateTimeKind.Local).AddTicks(317));

            // Row 4 is the last seeded CurrencyTypes row this migration touches; other rows keep
            // their LastUpdate.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 2, 15, 32, 261, DateTimeKind.Local).AddTicks(326));

            // SetNull makes the database clear DifferentialSchemeId when the referenced
            // TelnelorUnits row is deleted. That only works because the column was made nullable
            // above.
            migrationBuilder.AddForeignKey(
                name: "FK_EmployeeExtensions_TelnelorUnits_DifferentialSchemeId",
                table: "EmployeeExtensions",
                column: "DifferentialSchemeId",
                principalTable: "TelnelorUnits",
                principalColumn: "Id",
                onDelete: ReferentialAction.SetNull);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down also drops the key first, for the same reason as in Up, before tightening the
            // column back to non-null.
            migrationBuilder.DropForeignKey(
                name: "FK_EmployeeExtensions_TelnelorUnits_DifferentialSchemeId",
                table: "EmployeeExtensions");

            // Rows holding null get 0 here. Re-adding the key below then requires every value,
            // including those 0s, to match an existing TelnelorUnits Id.
            migrationBuilder.AlterColumn<int>(
                name: "DifferentialSchemeId",
                table: "EmployeeExtensions",
                type: "int",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(int),
                oldType: "int",
                oldNullable: true);

            // Down writes back the earlier constants unconditionally. Any LastUpdate change made
            // to rows 1 to 4 after Up ran is overwritten on rollback.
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

            // After this last timestamp write, the key is re-added. By then every row has a
            // non-null value because of the column change above.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 0, 55, 10, 209, DateTimeKind.Local).AddTicks(5134));

            // Restrict brings back the old rule, which blocks deleting a TelnelorUnits row while
            // an employee still references it.
            migrationBuilder.AddForeignKey(
                name: "FK_EmployeeExtensions_TelnelorUnits_DifferentialSchemeId",
                table: "EmployeeExtensions",
                column: "DifferentialSchemeId",
                principalTable: "TelnelorUnits",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
