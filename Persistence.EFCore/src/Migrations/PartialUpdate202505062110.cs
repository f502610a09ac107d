/*
 * Adds a table for password-reset tokens to the MySQL schema and rewrites the LastUpdate value of
 * four CurrencyTypes rows. Down undoes both changes. EF Core runs Up when migrating forward and
 * Down when rolling back, so each change made in Up is paired with a step in Down. The two kinds
 * of change touch separate tables and do not depend on each other's order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(global::Persistence.EFCore.DataContext.TelnelorContext))]
    [global::Microsoft.EntityFrameworkCore.Migrations.Migration("20250507011033_PartialUpdate202505062110")]
    public partial class PartialUpdate202505062110 : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Id is an AUTO_INCREMENT column through the MySQL identity strategy. Token holds at
            // most 50 utf8mb4 characters. GeneratedDate has precision 0, so it keeps whole seconds
            // only.
            migrationBuilder.CreateTable(
                name: "UserPasswordResetTokens",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    UserId = table.Column<int>(type: "int", nullable: false),
                    Token = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    GeneratedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false)
                },
                constraints: table =>
                {
                    // Only a primary key on Id is declared. UserId gets no foreign key here, so
                    // the database does not tie it to any user row.
                    table.PrimaryKey("PK_UserPasswordResetTokens", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each update selects one row by Id and overwrites only its LastUpdate column.
            // AddTicks counts 100-nanosecond units, so 6470 ticks adds 647 microseconds after the
            // 605 milliseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6470));

            // This is the same update for row 2, whose tick offset is 461 ticks above row 1's.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6931));

            // This is the same single-column update for row 3.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6936));

            // This is the same single-column update for row 4, the last of the four rows.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 5, 6, 21, 10, 32, 605, DateTimeKind.Local).AddTicks(6937));
        }

        /// <inheritdoc />
        protected override void Down(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every stored reset token with it. This step and the
            // updates below touch different tables, so their order does not matter.
            migrationBuilder.DropTable(
                name: "UserPasswordResetTokens");

            // Sets row 1's LastUpdate to an earlier fixed value. Here AddTicks(5343) adds 534.3
            // microseconds after the 569 milliseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5343));

            // Sets row 2 to its earlier value in the same way.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5840));

            // Sets row 3 to its earlier value in the same way.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5844));

            // Sets row 4 to its earlier value, the last of the four rows.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2025, 4, 24, 21, 12, 38, 569, DateTimeKind.Local).AddTicks(5846));
        }
    }
}
