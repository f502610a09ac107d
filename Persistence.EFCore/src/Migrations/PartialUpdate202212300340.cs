/*
 * Adds a RecognizanceIssue table tied to Recognizances and rewrites LastUpdate on CurrencyTypes
 * rows 1 to 4; Down reverses both. Up creates the table with its primary key and cascading foreign
 * key, sets the four timestamps, then indexes the foreign key column. Down drops the table and
 * writes a second set of timestamps to the same four rows. The two methods share no state; each
 * issues its own schema and data commands in order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Persistence.EFCore.DataContext;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221230084026_PartialUpdate202212300340")]
    public partial class PartialUpdate202212300340 : Migration
    {
        /// <summary>
        /// Creates the table before the index, because CreateIndex names a table that must already
        /// exist when it runs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is an identity column, so the database assigns it on insert. IsActive defaults to
            // false when an insert omits it. LastUpdate uses precision 0, so it keeps whole
            // seconds only. UserName is capped at 150 characters, and every column is
            // non-nullable.
            migrationBuilder.CreateTable(
                name: "RecognizanceIssue",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    RecognizanceId = table.Column<int>(type: "int", nullable: false),
                    Note = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UserName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LastUpdate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    // Each issue row is keyed by its own Id, not by RecognizanceId, so one
                    // recognizance can have many issues.
                    table.PrimaryKey("PK_RecognizanceIssue", x => x.Id);
                    // Cascade means deleting a Recognizances row also deletes every
                    // RecognizanceIssue row that points to it. Inserting an issue whose
                    // RecognizanceId matches no Recognizances Id fails.
                    table.ForeignKey(
                        name: "FK_RecognizanceIssue_Recognizances_RecognizanceId",
                        column: x => x.RecognizanceId,
                        principalTable: "Recognizances",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each of the four updates matches one row by Id and changes only LastUpdate. If no
            // row has that Id, nothing is changed. The values differ only by the ticks added to
            // one shared base time.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(2228));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(3190));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(3205));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 30, 3, 40, 24, 919, DateTimeKind.Local).AddTicks(3208));

            // Indexes the foreign key column so that looking up or cascading issues by
            // RecognizanceId does not scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_RecognizanceIssue_RecognizanceId",
                table: "RecognizanceIssue",
                column: "RecognizanceId");
        }

        /// <summary>
        /// Drops the table first. Removing it also removes its key, its foreign key and its index,
        /// so none of them need a separate drop.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "RecognizanceIssue");

            // Writes the earlier LastUpdate values to the same Ids that Up changed. Each row again
            // gets its own tick offset from one shared base time.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(4062));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(5313));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(5333));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 28, 14, 32, 11, 571, DateTimeKind.Local).AddTicks(5336));
        }
    }
}
