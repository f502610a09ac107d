/*
 * Migration on TelnelorContext that makes FinancialReportSection1Details.ClientPaymentId optional,
 * removes FinancialReportSection1Id from ProjectClientPayments, changes the foreign key between
 * the two tables from cascade delete to restrict, and rewrites LastUpdate on four CurrencyTypes
 * rows. Up applies these changes and Down reverses each one. Both methods drop the foreign key
 * first and add it back last, so the column changes run while no constraint points at
 * ClientPaymentId.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

namespace Persistence.EFCore.Migrations;

[DbContext(typeof(TelnelorContext))]
[Migration("20230113000203_PartialUpdate202301121901")]
public partial class PartialUpdate202301121901 : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The key must be gone before the AlterColumn below changes ClientPaymentId's nullability;
        // AddForeignKey at the end of Up restores it.
        migrationBuilder.DropForeignKey(
            name: "FK_FinancialReportSection1Details_ProjectClientPayments_ClientP~",
            table: "FinancialReportSection1Details");

        // Any values stored in this column are lost; Down re-adds the column but cannot bring them
        // back.
        migrationBuilder.DropColumn(
            name: "FinancialReportSection1Id",
            table: "ProjectClientPayments");

        // Only nullability changes: the type stays int and existing values are kept, so detail
        // rows can now exist without a client payment.
        migrationBuilder.AlterColumn<int>(
            name: "ClientPaymentId",
            table: "FinancialReportSection1Details",
            type: "int",
            nullable: true,
            oldClrType: typeof(int),
            oldType: "int");

        // Each UpdateData writes one row, matched by Id 1 to 4, and touches only LastUpdate; the
        // four values are local-time and differ only in the ticks added.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 19, 2, 1, 875, DateTimeKind.Local).AddTicks(4548));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 19, 2, 1, 875, DateTimeKind.Local).AddTicks(5663));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 19, 2, 1, 875, DateTimeKind.Local).AddTicks(5675));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 19, 2, 1, 875, DateTimeKind.Local).AddTicks(5678));

        // With Restrict, deleting a ProjectClientPayments row that detail rows still reference
        // fails instead of removing those rows.
        migrationBuilder.AddForeignKey(
            name: "FK_FinancialReportSection1Details_ProjectClientPayments_ClientP~",
            table: "FinancialReportSection1Details",
            column: "ClientPaymentId",
            principalTable: "ProjectClientPayments",
            principalColumn: "Id",
            onDelete: ReferentialAction.Restrict);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropForeignKey(
            name: "FK_FinancialReportSection1Details_ProjectClientPayments_ClientP~",
            table: "FinancialReportSection1Details");

        // The column comes back nullable with no default, so every existing payment row holds NULL
        // here.
        migrationBuilder.AddColumn<int>(
            name: "FinancialReportSection1Id",
            table: "ProjectClientPayments",
            type: "int",
            nullable: true);

        // Going back to non-nullable needs a value for rows that hold NULL, so defaultValue 0
        // supplies one; such rows must then match a payment with Id 0 for the key added below to
        // be accepted.
        migrationBuilder.AlterColumn<int>(
            name: "ClientPaymentId",
            table: "FinancialReportSection1Details",
            type: "int",
            nullable: false,
            defaultValue: 0,
            oldClrType: typeof(int),
            oldType: "int",
            oldNullable: true);

        // These four updates put back the LastUpdate values that were in place before Up ran.
        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(3867));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(4953));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(4968));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 12, 2, 55, 44, 7, DateTimeKind.Local).AddTicks(4972));

        // Cascade is restored, so deleting a payment again deletes the detail rows that reference
        // it.
        migrationBuilder.AddForeignKey(
            name: "FK_FinancialReportSection1Details_ProjectClientPayments_ClientP~",
            table: "FinancialReportSection1Details",
            column: "ClientPaymentId",
            principalTable: "ProjectClientPayments",
            principalColumn: "Id",
            onDelete: ReferentialAction.Cascade);
    }
}
