/*
 * Widens the supplier RFC column, adds a nullable ProjectScope text column to
 * ProjectOperationalData, and creates a ProjectScope lookup table seeded with 21 rows. It also
 * rewrites LastUpdate on CurrencyTypes rows 1 to 4. EF Core runs Up to apply the migration and
 * Down to revert it. Down undoes the steps in reverse order: it drops the new table and column
 * first, then restores the earlier RFC width and the earlier LastUpdate values. The DbContext
 * attribute binds the migration to TelnelorContext, and the Migration attribute's id fixes its
 * place in the sequence of migrations.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240116005632_PartialUpdate202401151935")]
    public partial class PartialUpdate202401151935 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the length changes, from varchar(13) to varchar(50), because nullability and
            // the utf8mb4 charset are given identically for the old and new column. Widening keeps
            // every existing value, since each one already fits in 13 characters.
            migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "Suppliers",
                type: "varchar(50)",
                maxLength: 50,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(13)",
                oldMaxLength: 13,
                oldNullable: false)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Nullable, so existing rows get NULL and no default is needed. It is a plain text
            // column with no foreign key to the ProjectScope table created below.
            migrationBuilder.AddColumn<string>(
                name: "ProjectScope",
                table: "ProjectOperationalData",
                type: "varchar(150)",
                maxLength: 150,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Id is an identity (auto-increment) column. Status has a database default of 1, so an
            // insert that omits Status still stores 1.
            migrationBuilder.CreateTable(
                name: "ProjectScope",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    // The primary key on Id is what keeps the seeded Ids 1 to 21 unique.
                    table.PrimaryKey("PK_ProjectScope", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each value is a fixed Local-kind literal plus extra ticks, where one tick is 100
            // nanoseconds. For example, AddTicks(3205) adds 320.5 microseconds beyond the
            // millisecond part. Each UpdateData matches its row only by Id, for rows 1 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(3205));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(4305));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(4319));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(4323));

            // Ids are given explicitly even though the column is an identity, so the seed rows
            // always get Ids 1 to 21. Values follow the column order Id, Description, Status, and
            // every row sets Status to 1.
            migrationBuilder.InsertData(
                table: "ProjectScope",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Advysory", (byte)1 },
                    { 2, "BIM", (byte)1 },
                    { 3, "Bussines Case", (byte)1 },
                    { 4, "Construction Management", (byte)1 },
                    { 5, "Due Diligence", (byte)1 },
                    { 6, "Feacibility", (byte)1 },
                    { 7, "Master Plan", (byte)1 },
                    { 8, "MEP", (byte)1 },
                    { 9, "Monitoring", (byte)1 },
                    { 10, "Owner's Representation", (byte)1 },
                    { 11, "Planning", (byte)1 },
                    { 12, "Preconstruction", (byte)1 },
                    { 13, "Pricing", (byte)1 },
                    { 14, "Procurement", (byte)1 },
                    { 15, "Project Condition Assesment", (byte)1 },
                    { 16, "Project Management", (byte)1 },
                    { 17, "PSPM", (byte)1 },
                    { 18, "Quality & Assurance", (byte)1 },
                    { 19, "Start up Test", (byte)1 },
                    { 20, "Technical & C Monitoring", (byte)1 },
                    { 21, "Test & Balance", (byte)1 }
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its 21 seeded rows, so no separate DeleteData step
            // is needed.
            migrationBuilder.DropTable(
                name: "ProjectScope");

            // Any ProjectScope text stored on ProjectOperationalData rows is lost when the column
            // is dropped.
            migrationBuilder.DropColumn(
                name: "ProjectScope",
                table: "ProjectOperationalData");

            // Shrinks RFC back to 13 characters. Any value longer than 13 characters written after
            // Up ran will no longer fit.
            migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "Suppliers",
                type: "varchar(13)",
                maxLength: 13,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(50)",
                oldMaxLength: 50,
                oldNullable: false)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Restores the LastUpdate values these four rows held before Up. The same tick-offset
            // form is used, so each row gets its earlier exact value back.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(4945));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(6157));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(6173));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 9, 16, 0, 9, 58, 754, DateTimeKind.Local).AddTicks(6177));
        }
    }
}
