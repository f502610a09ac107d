/*
 * Reshapes the GeneralConfigurations table from two fixed decimal columns into generic property
 * rows, each with a description, a text value and three numeric classifiers, and seeds mail-server
 * settings as rows 1 to 6. Up drops the decimals, adds the five new columns, updates row 1 and
 * inserts rows 2 to 6. Down reverses these steps in the opposite order. Both directions also set
 * LastUpdate on CurrencyTypes rows 1 to 4 to fixed local timestamps instead of restoring earlier
 * contents.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230209070425_PartialUpdate202302090201")]
    public partial class PartialUpdate202302090201 : Migration
    {
		/// <summary>
		/// The steps run in the order listed, and that order matters: the data writes at the end
		/// target columns that exist only after the AddColumn calls above them.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards their contents for every row. Down recreates them
            // but refills only row 1 with fixed numbers, so every other row comes back as 0.
            migrationBuilder.DropColumn(
                name: "DefaultExchangeIVA",
                table: "GeneralConfigurations");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUSD",
                table: "GeneralConfigurations");

            // The column is non-null with an empty-string default, so existing rows receive ""
            // during the ALTER. The utf8mb4 charset lets it hold the accented text seeded below.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                table: "GeneralConfigurations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4");

            // An unsigned tinyint maps to byte, with a range of 0 to 255. Existing rows start at 1
            // here and in PropertyGroup, while PropertyType starts at 0.
            migrationBuilder.AddColumn<byte>(
                name: "PropertyFormat",
                table: "GeneralConfigurations",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            migrationBuilder.AddColumn<byte>(
                name: "PropertyGroup",
                table: "GeneralConfigurations",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            migrationBuilder.AddColumn<int>(
                name: "PropertyType",
                table: "GeneralConfigurations",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Value is the only nullable new column, so existing rows need no default. Every
            // setting is stored as text up to 150 characters, such as the port "465" or the flag
            // "True".
            migrationBuilder.AddColumn<string>(
                name: "Value",
                table: "GeneralConfigurations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // AddTicks counts 100-nanosecond units, so AddTicks(9218) adds 921.8 microseconds on
            // top of the millisecond field. These values are Local kind, not UTC.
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

            // Row 1 is updated rather than inserted, so this step assumes a row with Id 1 already
            // exists. All six seeded rows share group 2.
            migrationBuilder.UpdateData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 1,
                columns: new[] { "Description", "PropertyFormat", "PropertyGroup", "PropertyType", "Value" },
                values: new object[] { "Cuenta de correo", (byte)1, (byte)2, 2, "notifications@mailhost.example" });

            // The Ids are given explicitly. PropertyType runs from 2 to 7 across rows 1 to 6, one
            // value per row.
            migrationBuilder.InsertData(
                table: "GeneralConfigurations",
                columns: new[] { "Id", "Description", "PropertyFormat", "PropertyGroup", "PropertyType", "Value" },
                values: new object[,]
                {
                    { 2, "Contraseña de correo", (byte)8, (byte)2, 3, "<smtp-password>" },
                    { 3, "Servidor de correo (SMTP)", (byte)1, (byte)2, 4, "mail.mailhost.example" },
                    { 4, "Puerto del servidor de correo (SMTP)", (byte)2, (byte)2, 5, "465" },
                    { 5, "Usar protocolo de seguridad SSL", (byte)6, (byte)2, 6, "True" },
                    { 6, "Requiere autenticación", (byte)6, (byte)2, 7, "True" }
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The seeded rows are deleted first, removing exactly the Ids that Up inserted. Row 1
            // stays because Up only updated it.
            migrationBuilder.DeleteData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 2);

            migrationBuilder.DeleteData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 3);

            migrationBuilder.DeleteData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 4);

            migrationBuilder.DeleteData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 5);

            migrationBuilder.DeleteData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 6);

            migrationBuilder.DropColumn(
                name: "Description",
                table: "GeneralConfigurations");

            migrationBuilder.DropColumn(
                name: "PropertyFormat",
                table: "GeneralConfigurations");

            migrationBuilder.DropColumn(
                name: "PropertyGroup",
                table: "GeneralConfigurations");

            migrationBuilder.DropColumn(
                name: "PropertyType",
                table: "GeneralConfigurations");

            migrationBuilder.DropColumn(
                name: "Value",
                table: "GeneralConfigurations");

            // The column is re-added as non-null with a 0m default, so every row holds 0 until the
            // final update. decimal(18,4) keeps four fractional digits, while ExchangeRateUSD
            // keeps eight.
            migrationBuilder.AddColumn<decimal>(
                name: "DefaultExchangeIVA",
                table: "GeneralConfigurations",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUSD",
                table: "GeneralConfigurations",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // This writes the earlier fixed timestamps, not whatever LastUpdate held before Up
            // ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(3792));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(5586));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(5609));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 4, 1, 54, 39, 125, DateTimeKind.Local).AddTicks(5624));

            // Only row 1 gets values back, 0.16 and 20.90. This step must follow the AddColumn
            // calls that recreate both columns.
            migrationBuilder.UpdateData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 1,
                columns: new[] { "DefaultExchangeIVA", "ExchangeRateUSD" },
                values: new object[] { 0.16m, 20.90m });
        }
    }
}
