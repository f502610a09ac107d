/*
 * Changes the schema so that the Status column of Recognizances becomes a one-byte unsigned
 * integer, adds a matching Status column to RecognizanceCancellations, and rewrites the LastUpdate
 * values of four CurrencyTypes seed rows. EF Core runs Up when it applies this migration and Down
 * when it reverts it. The DbContext attribute ties the migration to TelnelorContext's model.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230115044135_PartialUpdate202301142341")]
    /// <inheritdoc />
    public partial class PartialUpdate202301142341 : Migration
    {
        /// <summary>
        /// Applies the schema changes first, then the seed-row updates. Each call queues one
        /// operation on the builder, which EF Core runs in order.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Narrows Status from int to tinyint unsigned, which holds only 0 to 255. Existing
            // values must fall in that range to convert cleanly. The default of 0 is kept, now
            // typed as a byte.
            migrationBuilder.AlterColumn<byte>(
                name: "Status",
                table: "Recognizances",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)0,
                oldClrType: typeof(int),
                oldType: "int",
                oldDefaultValue: 0);

            // A non-nullable column added to a table that may already hold rows needs a default,
            // so every existing cancellation gets Status 0.
            migrationBuilder.AddColumn<byte>(
                name: "Status",
                table: "RecognizanceCancellations",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)0);

            // Each update sets one row, chosen by Id, to a fixed local time. AddTicks counts
            // 100-nanosecond units, so AddTicks(9549) adds about 0.955 ms.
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

        /// <summary>
        /// Reverts Up, undoing the schema changes and then restoring the earlier seed values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every Status value stored in RecognizanceCancellations.
            migrationBuilder.DropColumn(
                name: "Status",
                table: "RecognizanceCancellations");

            // Widens Status back to int. Every byte value fits in an int, so no data is lost here.
            migrationBuilder.AlterColumn<int>(
                name: "Status",
                table: "Recognizances",
                type: "int",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(byte),
                oldType: "tinyint unsigned",
                oldDefaultValue: (byte)0);

            // Restores the LastUpdate values that these four seed rows held before Up ran.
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
        }
    }
}
