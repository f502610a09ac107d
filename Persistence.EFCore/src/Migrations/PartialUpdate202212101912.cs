/*
 * Entity Framework Core migration for MySQL, tied to TelnelorContext by the DbContext attribute
 * and ordered among other migrations by the id in the Migration attribute. Up reshapes the
 * ClientInvoiceCancellations table: it drops a boolean column, makes CanceledDate nullable with
 * whole-second precision, and adds a nullable document column and a required RequestedDate column.
 * It also rewrites LastUpdate on four CurrencyTypes rows. Down undoes these steps in roughly
 * reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221211002720_PartialUpdate202212101912")]
    public partial class PartialUpdate202212101912 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its stored values. Down re-adds it with false in every
            // row, so a rollback does not bring the old values back.
            migrationBuilder.DropColumn(
                name: "RequireCorrectByLeader",
                table: "ClientInvoiceCancellations");

            // Going from datetime(6) to datetime(0) keeps only whole seconds, so the microsecond
            // part of existing values is lost. The column also starts accepting NULL.
            migrationBuilder.AlterColumn<DateTime>(
                name: "CanceledDate",
                table: "ClientInvoiceCancellations",
                type: "datetime(0)",
                precision: 0,
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "datetime(6)");

            // Because the column is nullable, existing rows get NULL. The MySql:CharSet annotation
            // stores it as utf8mb4, and values are capped at 180 characters.
            migrationBuilder.AddColumn<string>(
                name: "CanceledDocument",
                table: "ClientInvoiceCancellations",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // The column is NOT NULL, so existing rows are filled with the default, which is the
            // minimum DateTime value. New inserts must supply a real date.
            migrationBuilder.AddColumn<DateTime>(
                name: "RequestedDate",
                table: "ClientInvoiceCancellations",
                type: "datetime(0)",
                precision: 0,
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // These calls update LastUpdate on the rows with Id 1 to 4. The ticks give each row a
            // slightly different value; for example, AddTicks(6576) adds 657.6 microseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 10, 19, 27, 19, 96, DateTimeKind.Local).AddTicks(6576));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 10, 19, 27, 19, 96, DateTimeKind.Local).AddTicks(7448));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 10, 19, 27, 19, 96, DateTimeKind.Local).AddTicks(7460));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 10, 19, 27, 19, 96, DateTimeKind.Local).AddTicks(7463));
        }

        /// <summary>
        /// The columns added in Up are dropped first, then CanceledDate and the removed column are
        /// restored.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CanceledDocument",
                table: "ClientInvoiceCancellations");

            migrationBuilder.DropColumn(
                name: "RequestedDate",
                table: "ClientInvoiceCancellations");

            // This sets precision back to 6 digits and makes the column NOT NULL again, with the
            // minimum DateTime as its default. Fractions lost in Up are not recovered.
            migrationBuilder.AlterColumn<DateTime>(
                name: "CanceledDate",
                table: "ClientInvoiceCancellations",
                type: "datetime(6)",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                oldClrType: typeof(DateTime),
                oldType: "datetime(0)",
                oldPrecision: 0,
                oldNullable: true);

            // Every existing row receives false.
            migrationBuilder.AddColumn<bool>(
                name: "RequireCorrectByLeader",
                table: "ClientInvoiceCancellations",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);

            // These calls write back the LastUpdate values that rows 1 to 4 held before Up ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 8, 19, 19, 34, 280, DateTimeKind.Local).AddTicks(5103));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 8, 19, 19, 34, 280, DateTimeKind.Local).AddTicks(6400));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 8, 19, 19, 34, 280, DateTimeKind.Local).AddTicks(6416));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 8, 19, 19, 34, 280, DateTimeKind.Local).AddTicks(6420));
        }
    }
}
