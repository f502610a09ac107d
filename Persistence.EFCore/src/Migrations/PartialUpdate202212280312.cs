/*
 * Up adds a required employee reference column to Recognizances, indexes it, links it to Employees
 * with a cascading foreign key, and rewrites the LastUpdate value of the four CurrencyTypes seed
 * rows. Down undoes this in reverse order: it removes the constraint, then the index, then the
 * column, and restores the earlier LastUpdate values. Both methods use the migration builder,
 * which applies them as one ordered sequence of schema and data operations.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221228081255_PartialUpdate202212280312")]
    public partial class PartialUpdate202212280312 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing rows receive the default 0. The foreign key
            // added below can only be created if every such value matches an Employees Id.
            migrationBuilder.AddColumn<int>(
                name: "RequestedByEmployeeId",
                table: "Recognizances",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // AddTicks adds 100-nanosecond units past the millisecond, so AddTicks(5174) adds
            // 517.4 microseconds. Each of the four rows gets a slightly different value.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(5174));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(6407));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(6428));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 3, 12, 53, 471, DateTimeKind.Local).AddTicks(6432));

            // This index covers the column the foreign key below joins on.
            migrationBuilder.CreateIndex(
                name: "IX_Recognizances_RequestedByEmployeeId",
                table: "Recognizances",
                column: "RequestedByEmployeeId");

           // With Cascade, deleting an Employees row also deletes every Recognizances row whose
           // RequestedByEmployeeId points to it.
           migrationBuilder.AddForeignKey(
                name: "FK_Recognizances_Employees_RequestedByEmployeeId",
                table: "Recognizances",
                column: "RequestedByEmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint depends on the column, so it is dropped first; the index and then the
            // column can then be removed.
            migrationBuilder.DropForeignKey(
                name: "FK_Recognizances_Employees_RequestedByEmployeeId",
                table: "Recognizances");

            migrationBuilder.DropIndex(
                name: "IX_Recognizances_RequestedByEmployeeId",
                table: "Recognizances");

            migrationBuilder.DropColumn(
                name: "RequestedByEmployeeId",
                table: "Recognizances");

            // These values put back the LastUpdate values the seed rows had before Up ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 27, 22, 51, 46, 448, DateTimeKind.Local).AddTicks(7731));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 27, 22, 51, 46, 448, DateTimeKind.Local).AddTicks(8804));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 27, 22, 51, 46, 448, DateTimeKind.Local).AddTicks(8819));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 27, 22, 51, 46, 448, DateTimeKind.Local).AddTicks(8823));
        }
    }
}
