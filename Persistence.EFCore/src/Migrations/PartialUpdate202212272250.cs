/*
 * Adds two tables, Recognizances and RecognizanceCancellations, to the schema of TelnelorContext,
 * and the Migration attribute's id places this step in EF Core's migration order. Up builds
 * Recognizances first, with an identity key and three cascading foreign keys. It then builds
 * RecognizanceCancellations, which holds an amount for each pair of client invoice and
 * recognizance; its key and foreign keys are set up by ConfigureRecognizanceCancellations. Indexes
 * on the foreign key columns come after both tables exist. Down drops the two tables in reverse
 * order and then rewrites LastUpdate on four CurrencyTypes seed rows.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221228035000_PartialUpdate202212272250")]
    public partial class PartialUpdate202212272250 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Status starts as int and ApprovedDate as required; PartialUpdate202212281431 and
            // 202301142341 change them, and later steps add the remaining columns.
            migrationBuilder.CreateTable(
                name: "Recognizances",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientBusinessId = table.Column<int>(type: "int", nullable: false),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    BusinessUnitId = table.Column<int>(type: "int", nullable: false),
                    BusinessUnitName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Period = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RequestedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Status = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    ApprovedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false)
                },
                constraints: table =>
                {
                    // Id is an identity column, so MySQL assigns the key on insert;
                    // RecognizanceCancellations.RecognizanceId refers to this value.
                    table.PrimaryKey("PK_Recognizances", x => x.Id);
                    // Cascade means deleting a client business deletes its recognizances, and the
                    // cascade on RecognizanceCancellations then deletes their cancellation rows as
                    // well.
                    table.ForeignKey(
                        name: "FK_Recognizances_ClientBusinesses_ClientBusinessId",
                        column: x => x.ClientBusinessId,
                        principalTable: "ClientBusinesses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Also cascades, so deleting a currency type deletes every recognizance
                    // recorded in that currency, together with their cancellations.
                    table.ForeignKey(
                        name: "FK_Recognizances_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a project likewise removes its recognizances through a third
                    // cascade path into this table.
                    table.ForeignKey(
                        name: "FK_Recognizances_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // This table is created after Recognizances because its foreign key needs the
            // referenced table to exist. The method group takes the place of a constraints lambda,
            // and C# infers TColumns from the anonymous column type. Column and ColumnPair
            // therefore look up "ClientInvoiceId" and "RecognizanceId" as properties of that type.
            // If a column here is renamed but those strings are not, Expression.Property throws
            // when Up runs.
            migrationBuilder.CreateTable(
                name: "RecognizanceCancellations",
                columns: table => new
                {
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: false),
                    RecognizanceId = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false)
                },
                constraints: ConfigureRecognizanceCancellations)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Only RecognizanceId gets its own index. ClientInvoiceId is the leading column of the
            // composite primary key, so that key's index already covers lookups by invoice.
            migrationBuilder.CreateIndex(
                name: "IX_RecognizanceCancellations_RecognizanceId",
                table: "RecognizanceCancellations",
                column: "RecognizanceId");

            // Indexes each Recognizances foreign key column, which speeds up finding the child
            // rows when a cascade delete reaches a parent.
            migrationBuilder.CreateIndex(
                name: "IX_Recognizances_ClientBusinessId",
                table: "Recognizances",
                column: "ClientBusinessId");

            // Serves lookups by currency and the cascade from CurrencyTypes.
            migrationBuilder.CreateIndex(
                name: "IX_Recognizances_CurrencyTypeId",
                table: "Recognizances",
                column: "CurrencyTypeId");

            // Serves lookups by project and the cascade from Projects.
            migrationBuilder.CreateIndex(
                name: "IX_Recognizances_ProjectId",
                table: "Recognizances",
                column: "ProjectId");
        }

        /// <summary>
        /// Down reverses this migration's Up step, which is not part of this class, so its steps
        /// must mirror what Up created and changed, in reverse order.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // RecognizanceCancellations goes first, since it may hold a foreign key to
            // Recognizances, which would block dropping that table first.
            migrationBuilder.DropTable(
                name: "RecognizanceCancellations");

            // Dropping the table also removes the foreign keys and indexes that Up created on it,
            // so Down has no DropIndex steps.
            migrationBuilder.DropTable(
                name: "Recognizances");

            // Puts back the seed timestamps from the earlier model snapshot; DateTimeKind.Local
            // means the stored value follows the generating machine's time zone.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(3158));

            // Each seed row gets its own exact timestamp, because the AddTicks offsets differ from
            // row to row; only the LastUpdate column is written.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4574));

            // Same restore, for the CurrencyTypes row with key 3.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4587));

            // Last of the four seeded rows; any CurrencyTypes rows beyond keys 1 to 4 are left
            // unchanged.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4590));
        }
    }
}
