/*
 * Adds the ProjectStaff table, which records an employee's assignment to a project with a
 * position, a work modality, a date range and two percentages. It also rewrites LastUpdate on four
 * seeded CurrencyTypes rows. Up creates the table and its keys, writes the stamps, and then
 * indexes EmployeeId. Down drops the table and writes back the prior stamps. The stamps are fixed
 * literals, so every database that applies this migration ends with identical values.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240116052533_PartialUpdate202401160025")]
    public partial class PartialUpdate202401160025 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // One row per employee on a project: the key is (ProjectId, EmployeeId), and deleting
            // the project or the employee deletes the row. PartialUpdate202401162329 to 202401162349
            // later move the key to an Id column.
            migrationBuilder.CreateTable(
                name: "ProjectStaff",
                columns: table => new
                {
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    Position = table.Column<int>(type: "int", nullable: false),
                    ProjectWorkModality = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    FromDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    ToDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    WorkingPct = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    ClientCostPct = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false)
                },
                constraints: table =>
                {
                    // Because the pair is the key, a second row for the same employee on the same
                    // project is refused, so one assignment cannot hold two date ranges or two
                    // positions at once.
                    table.PrimaryKey("PK_ProjectStaff", x => new { x.ProjectId, x.EmployeeId });
                    // An EmployeeId with no matching Employees row is refused on insert or update.
                    // EmployeeId is the second key column, so the key's index cannot serve lookups
                    // on it alone; IX_ProjectStaff_EmployeeId covers that.
                    table.ForeignKey(
                        name: "FK_ProjectStaff_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // A ProjectId with no matching Projects row is refused on insert or update, so
                    // with both foreign keys in place a staff row can only name existing projects
                    // and employees.
                    table.ForeignKey(
                        name: "FK_ProjectStaff_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // These four seeded timestamps are the model's snapshot values; Down writes back the
            // earlier ones so both directions stay in step with the model.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(1860));

            // Row 2 sits 3012 - 1860 = 1152 ticks, about 0.115 ms, after row 1, within the same
            // millisecond.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(3012));

            // Row 3 is 3028 - 3012 = 16 ticks after row 2.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(3028));

            // Row 4 is 3031 - 3028 = 3 ticks after row 3. Rows are matched on the Id key column,
            // so Ids 1 to 4 must already exist for any value to change.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 16, 0, 25, 30, 968, DateTimeKind.Local).AddTicks(3031));

            // Runs after CreateTable because the index needs the table to exist. Only EmployeeId
            // is indexed, so lookups by ProjectId scan the table.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectStaff_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes IX_ProjectStaff_EmployeeId, so no separate DropIndex
            // is needed.
            migrationBuilder.DropTable(
                name: "ProjectStaff");

            // Restores the LastUpdate values that were in place before Up ran.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(3205));

            // These run after DropTable, and the order does not matter because no constraint here
            // ties CurrencyTypes to ProjectStaff. Row 2 is 4305 - 3205 = 1100 ticks after row 1.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(4305));

            // Row 3 is 4319 - 4305 = 14 ticks after row 2.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(4319));

            // Row 4 is 4323 - 4319 = 4 ticks after row 3.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2024, 1, 15, 19, 56, 30, 78, DateTimeKind.Local).AddTicks(4323));
        }
    }
}
