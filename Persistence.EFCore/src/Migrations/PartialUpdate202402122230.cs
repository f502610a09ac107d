/*
 * Removes the director, subdirector and PM leader links from Projects, along with their foreign
 * keys to Employees and their indexes. Up also drops the ProjectPMSupports table and rewrites the
 * LastUpdate value of four CurrencyTypes rows. Down rebuilds the same columns, table, indexes and
 * foreign keys and restores the earlier LastUpdate values. Each method runs its operations in
 * dependency order, so constraints are removed before the objects they rely on and are recreated
 * after them.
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
    [Migration("20240213033039_PartialUpdate202402122230")]
    public partial class PartialUpdate202402122230 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Foreign keys are dropped first because MySQL refuses to drop an index that a foreign
            // key still uses; the indexes and columns below are removed only afterwards.
            migrationBuilder.DropForeignKey(
                name: "FK_Projects_Employees_DirectorId",
                table: "Projects");

            migrationBuilder.DropForeignKey(
                name: "FK_Projects_Employees_PMLeaderId",
                table: "Projects");

            migrationBuilder.DropForeignKey(
                name: "FK_Projects_Employees_SubdirectorId",
                table: "Projects");

            // Dropping ProjectPMSupports discards all of its rows; Down recreates the table
            // structure but not the data.
            migrationBuilder.DropTable(
                name: "ProjectPMSupports");

            // These indexes on the Id columns are removed before the columns themselves; with the
            // foreign keys already gone, nothing depends on them.
            migrationBuilder.DropIndex(
                name: "IX_Projects_DirectorId",
                table: "Projects");

            migrationBuilder.DropIndex(
                name: "IX_Projects_PMLeaderId",
                table: "Projects");

            migrationBuilder.DropIndex(
                name: "IX_Projects_SubdirectorId",
                table: "Projects");

            // Dropping these six columns discards every project's stored director, subdirector and
            // PM leader Ids and work modality values, and Down cannot bring them back.
            migrationBuilder.DropColumn(
                name: "DirectorId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "DirectorWorkModality",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "PMLeaderId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "PmLeaderWorkModality",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "SubDirectorWorkModality",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "SubdirectorId",
                table: "Projects");

            // Refreshes seed data: each CurrencyTypes row with Id 1 to 4 gets a new LastUpdate
            // value. AddTicks counts 100-nanosecond ticks on top of the millisecond-precision
            // constructor, so AddTicks(3675) adds 367.5 microseconds beyond the 148 milliseconds.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(3675));

            // The rows differ only in their tick offset: 5209 ticks here against 3675 for Id 1,
            // about 153 microseconds apart.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(5209));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(5225));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 2, 12, 22, 30, 37, 148, DateTimeKind.Local).AddTicks(5229));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Columns are added before any index or foreign key that refers to them. Because each
            // Id column is non-nullable, rows already in Projects are filled with 0.
            migrationBuilder.AddColumn<int>(
                name: "DirectorId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Work modality columns return as unsigned tinyint, and existing rows receive 1.
            migrationBuilder.AddColumn<byte>(
                name: "DirectorWorkModality",
                table: "Projects",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            migrationBuilder.AddColumn<int>(
                name: "PMLeaderId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<byte>(
                name: "PmLeaderWorkModality",
                table: "Projects",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            migrationBuilder.AddColumn<byte>(
                name: "SubDirectorWorkModality",
                table: "Projects",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            migrationBuilder.AddColumn<int>(
                name: "SubdirectorId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Recreates ProjectPMSupports with its three columns. WorkModality defaults to 1, like
            // the modality columns on Projects, and the MySQL annotation gives the table the
            // utf8mb4 character set.
            migrationBuilder.CreateTable(
                name: "ProjectPMSupports",
                columns: table => new
                {
                    PMSupportId = table.Column<int>(type: "int", nullable: false),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    WorkModality = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Restores the LastUpdate values that were in place before Up ran, on the same rows
            // with Id 1 to 4.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 49, 28, 822, DateTimeKind.Local).AddTicks(9310));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 49, 28, 823, DateTimeKind.Local).AddTicks(556));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 49, 28, 823, DateTimeKind.Local).AddTicks(571));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 23, 49, 28, 823, DateTimeKind.Local).AddTicks(575));

            // Indexes are created before the foreign keys so that each foreign key uses an
            // existing index on its column. MySQL would otherwise create its own index, and the
            // IX_ names that Up later drops would not exist.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_DirectorId",
                table: "Projects",
                column: "DirectorId");

            migrationBuilder.CreateIndex(
                name: "IX_Projects_PMLeaderId",
                table: "Projects",
                column: "PMLeaderId");

            migrationBuilder.CreateIndex(
                name: "IX_Projects_SubdirectorId",
                table: "Projects",
                column: "SubdirectorId");

            // Only PMSupportId gets an index here; ProjectId has none.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectPMSupports_PMSupportId",
                table: "ProjectPMSupports",
                column: "PMSupportId");

            // Foreign keys are added last, once their columns and indexes exist. Restrict blocks
            // deleting an Employees row while a project still points to it.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_Employees_DirectorId",
                table: "Projects",
                column: "DirectorId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Projects_Employees_PMLeaderId",
                table: "Projects",
                column: "PMLeaderId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // The subdirector link follows the same Restrict rule, completing the three foreign
            // keys that Up dropped.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_Employees_SubdirectorId",
                table: "Projects",
                column: "SubdirectorId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
