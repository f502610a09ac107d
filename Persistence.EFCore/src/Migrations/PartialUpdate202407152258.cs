/*
 * Widens the To column of the Emails table from 150 to 2000 characters and rewrites the LastUpdate
 * value of four CurrencyTypes rows. Down reverses both changes. Entity Framework Core's migration
 * runner calls Up or Down against the database bound to TelnelorContext through the DbContext
 * attribute. The Migration attribute's identifier places this step in the migration order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240716025835_PartialUpdate202407152258")]
    public partial class PartialUpdate202407152258 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the length changes: the column stays non-nullable and keeps the utf8mb4
            // character set on both sides. The old type, length and annotation describe the
            // column's current shape, so the provider can build the alter statement.
            migrationBuilder.AlterColumn<string>(
                name: "To",
                table: "Emails",
                type: "varchar(2000)",
                maxLength: 2000,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Each UpdateData call targets one row by its Id, and the four calls cover Ids 1 to 4.
            // The value is a local-kind DateTime plus extra ticks. For example, AddTicks(9572)
            // adds 957.2 microseconds on top of the 638 milliseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 638, DateTimeKind.Local).AddTicks(9572));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 639, DateTimeKind.Local).AddTicks(10));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 639, DateTimeKind.Local).AddTicks(14));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 22, 58, 34, 639, DateTimeKind.Local).AddTicks(16));
        }

        /// <summary>
        /// Undoes Up: the column goes back to its narrower width and the earlier LastUpdate values
        /// are restored.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Existing To values longer than 150 characters do not fit the narrowed column, so the
            // alter depends on how MySQL treats oversized data.
            migrationBuilder.AlterColumn<string>(
                name: "To",
                table: "Emails",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(2000)",
                oldMaxLength: 2000)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Puts back the LastUpdate value each row held before Up ran, again matched by Id.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(741));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(1190));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(1194));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 7, 15, 0, 10, 9, 501, DateTimeKind.Local).AddTicks(1196));
        }
    }
}
