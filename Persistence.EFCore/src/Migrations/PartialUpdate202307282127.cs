/*
 * Creates the ProjectOperationalData table, which holds at most one row of progress, budget, risk
 * and provider details per project. The four percentage columns use decimal(9,6), so they keep 3
 * integer and 6 fractional digits: 100.5 fits but 1000 does not. The three budget columns use
 * decimal(18,6), which allows 12 integer digits. All nine text columns are nullable, but the seven
 * decimal columns have no default and need a value on every insert. Down drops the table and also
 * resets LastUpdate for currency rows 1 to 4, which this Up leaves unchanged.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using BELROREN.Domain;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230729012744_PartialUpdate202307282127")]
    public partial class PartialUpdate202307282127 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // CurrentStatus is dropped and the amount, scope and QA columns are added by the
            // following migrations.
            migrationBuilder.CreateTable(
                name: "ProjectOperationalData",
                columns: table => new
                {
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    Phase = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CurrentCondition = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ProgrammedPct = table.Column<decimal>(type: "decimal(9,6)", precision: 9, scale: 6, nullable: false),
                    ReProgrammedPct = table.Column<decimal>(type: "decimal(9,6)", precision: 9, scale: 6, nullable: false),
                    RealPct = table.Column<decimal>(type: "decimal(9,6)", precision: 9, scale: 6, nullable: false),
                    FinishedPct = table.Column<decimal>(type: "decimal(9,6)", precision: 9, scale: 6, nullable: false),
                    BaseBudget = table.Column<decimal>(type: "decimal(18,6)", precision: 18, scale: 6, nullable: false),
                    PendingForContract = table.Column<decimal>(type: "decimal(18,6)", precision: 18, scale: 6, nullable: false),
                    ExecutedBudget = table.Column<decimal>(type: "decimal(18,6)", precision: 18, scale: 6, nullable: false),
                    CurrentStatus = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Risk = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Restrictions = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EHS = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DesignerProvider = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ConstructorProvider = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtherProvider = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // The key is ProjectId itself with no identity strategy, so the value comes
                    // from the project. A second row for the same project fails on the key.
                    table.PrimaryKey("PK_ProjectOperationalData", x => x.ProjectId);
                    // Deleting a project deletes its operational data row. Because the key column
                    // is also this foreign key column, the primary key index serves it and no
                    // separate index is created.
                    table.ForeignKey(
                        name: "FK_ProjectOperationalData_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");
        }

    }
}
