using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations;

[DbContext(typeof(TelnelorContext))]
[Migration("20230204043723_PartialUpdate202302032337")]
public partial class PartialUpdate202302032337 : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.AddColumn<decimal>(
            name: "ExchangeRateMxn",
            table: "ClientInvoiceMasters",
            type: "decimal(18,8)",
            precision: 18,
            scale: 8,
            nullable: false,
            defaultValue: 0m);

        migrationBuilder.AddColumn<decimal>(
            name: "ExchangeRateUsd",
            table: "ClientInvoiceMasters",
            type: "decimal(18,8)",
            precision: 18,
            scale: 8,
            nullable: false,
            defaultValue: 0m);

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(2948));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(4015));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(4030));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2023, 2, 3, 23, 37, 21, 515, DateTimeKind.Local).AddTicks(4033));
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "ExchangeRateMxn",
            table: "ClientInvoiceMasters");

        migrationBuilder.DropColumn(
            name: "ExchangeRateUsd",
            table: "ClientInvoiceMasters");

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 1,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 20, 23, 46, 50, 195, DateTimeKind.Local).AddTicks(8371));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 2,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 20, 23, 46, 50, 196, DateTimeKind.Local).AddTicks(288));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 3,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 20, 23, 46, 50, 196, DateTimeKind.Local).AddTicks(313));

        migrationBuilder.UpdateData(
            table: "CurrencyTypes",
            keyColumn: "Id",
            keyValue: 4,
            column: "LastUpdate",
            value: new DateTime(2023, 1, 20, 23, 46, 50, 196, DateTimeKind.Local).AddTicks(320));
    }
}
