/*
 * An Entity Framework Core migration for TelnelorContext that adds a nullable text column named
 * Comments to RecognizanceCancellations and sets LastUpdate on the CurrencyTypes rows with Ids 1
 * to 4. Down drops that column and sets the same four rows to earlier timestamps. The Migration
 * attribute's id is the key EF uses to order migrations and record which ones have been applied.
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
    [Migration("20230121044652_PartialUpdate202301202346")]
    public partial class PartialUpdate202301202346 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows get NULL and no default value is
            // needed; the MySql:CharSet annotation tells the MySQL provider to store the column as
            // utf8mb4.
            migrationBuilder.AddColumn<string>(
                name: "Comments",
                table: "RecognizanceCancellations",
                type: "text",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each UpdateData call writes one column of one row, chosen by its Id. AddTicks adds
            // precision below a millisecond: 8371 ticks of 100 ns each is 837.1 µs on top of the
            // 195 ms.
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

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes any comments saved after Up ran, so rolling back loses
            // that data.
            migrationBuilder.DropColumn(
                name: "Comments",
                table: "RecognizanceCancellations");

            // These calls mirror Up's four updates, with the same Ids and order but earlier
            // LastUpdate values.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 14, 23, 41, 32, 906, DateTimeKind.Local).AddTicks(9549));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 14, 23, 41, 32, 907, DateTimeKind.Local).AddTicks(584));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 14, 23, 41, 32, 907, DateTimeKind.Local).AddTicks(599));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 1, 14, 23, 41, 32, 907, DateTimeKind.Local).AddTicks(602));
        }
    }
}
