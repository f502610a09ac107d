/*
 * Updates the seeded rows and schema of the CurrencyTypes table. Up first deletes the four seeded
 * rows with Ids 1 to 4. It then adds a required text Discriminator column and inserts the same
 * four Ids again, each with Discriminator "CurrencyType". Down drops that column and only rewrites
 * LastUpdate on those four Ids, so it keeps the rows rather than deleting and re-inserting them.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DataContext.TelnelorContext))]
    [Migration("20241214190727_PartialUpdate202412141405")]
    public partial class PartialUpdate202412141405 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // These four deletes run before the column is added, so none of the seeded rows exist
            // when the non-nullable Discriminator column is created. They come back only through
            // the InsertData call below.
            migrationBuilder.DeleteData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1);

            migrationBuilder.DeleteData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2);

            migrationBuilder.DeleteData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3);

            migrationBuilder.DeleteData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4);

            // The column is declared non-nullable with no default value given here. Any row
            // outside Ids 1 to 4 already in the table gets whatever value MySQL assigns to
            // existing rows.
            migrationBuilder.AddColumn<string>(
                    name: "Discriminator",
                    table: "CurrencyTypes",
                    type: "longtext",
                    nullable: false)
                .Annotation("MySql:CharSet", "utf8mb4");

            // The rows reuse Ids 1 to 4, so they must follow the deletes above. Otherwise the
            // inserts would collide on the key.
            migrationBuilder.InsertData(
                table: "CurrencyTypes",
                columns: new[] { "Id", "Description", "Discriminator", "LastUpdate", "ShortDescription", "Status", "UsdExchange" },
                values: new object[,]
                {
                    { 4, "Euro", "CurrencyType", new DateTime(2024, 12, 14, 14, 7, 26, 397, DateTimeKind.Local).AddTicks(3852), "EUR", (byte)1, 1.09m },
                    { 3, "Colón Costarricense", "CurrencyType", new DateTime(2024, 12, 14, 14, 7, 26, 397, DateTimeKind.Local).AddTicks(3850), "CRC", (byte)1, 0.0016m },
                    { 2, "Dólar Americano", "CurrencyType", new DateTime(2024, 12, 14, 14, 7, 26, 397, DateTimeKind.Local).AddTicks(3846), "USD", (byte)1, 1m },
                    { 1, "Peso Mexicano", "CurrencyType", new DateTime(2024, 12, 14, 14, 7, 26, 397, DateTimeKind.Local).AddTicks(3371), "MXN", (byte)1, 0.047m }
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored Discriminator value.
            migrationBuilder.DropColumn(
                name: "Discriminator",
                table: "CurrencyTypes");

            // Reverting changes only LastUpdate. Description, ShortDescription, Status and
            // UsdExchange keep the values Up inserted.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 11, 0, 12, 0, 770, DateTimeKind.Local).AddTicks(252));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 11, 0, 12, 0, 770, DateTimeKind.Local).AddTicks(823));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 11, 0, 12, 0, 770, DateTimeKind.Local).AddTicks(830));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 10, 11, 0, 12, 0, 770, DateTimeKind.Local).AddTicks(832));
        }
    }
}
