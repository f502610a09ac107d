/*
 * Adds five lookup tables, each with an auto-numbered Id, a required Description of up to 150
 * characters and a Status byte that defaults to 1, and seeds them with fixed rows. Up then adds
 * columns to Projects and ClientBusinesses whose defaults point at seeded placeholder rows,
 * indexes those columns and ties them to the lookup tables with cascading foreign keys. The steps
 * run in that order, tables, rows, columns, then keys, so existing rows already hold valid Ids
 * when the keys are checked. Down removes the same objects and writes earlier LastUpdate values
 * back to four CurrencyTypes rows.
 */
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230215221900_PartialUpdate202302151719")]
    public partial class PartialUpdate202302151719 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The reverse of Down: the five lookup tables with their rows, then the columns,
            // indexes and foreign keys that point at them.
            migrationBuilder.CreateTable(
                name: "ClientIndustries",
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
                    // Id is the only key, and no unique index is created, so two rows may hold the
                    // same Description.
                    table.PrimaryKey("PK_ClientIndustries", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ClientTypes has the same shape as ClientIndustries. Its row 1 is the placeholder
            // that ClientBusinesses.ClientTypeId defaults to further down.
            migrationBuilder.CreateTable(
                name: "ClientTypes",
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
                    table.PrimaryKey("PK_ClientTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape again. Row 1 of this table is the placeholder used as the default for
            // Projects.PrincipalOrAdvisoryAgencyId.
            migrationBuilder.CreateTable(
                name: "PrincipalOrAdvisoryAgencies",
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
                    table.PrimaryKey("PK_PrincipalOrAdvisoryAgencies", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape again. Row 1 of this table is the placeholder used as the default for
            // Projects.ProjectDeliveryId.
            migrationBuilder.CreateTable(
                name: "ProjectDeliveries",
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
                    table.PrimaryKey("PK_ProjectDeliveries", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape again, but here the placeholder is the last row, 18, and
            // Projects.RealEstateTypeId defaults to that number.
            migrationBuilder.CreateTable(
                name: "RealEstateTypes",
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
                    table.PrimaryKey("PK_RealEstateTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Ids are given explicitly even though the column is auto-increment, because the
            // column defaults below refer to these exact numbers. MySQL accepts explicit values,
            // and later generated Ids continue above the highest one, so after row 21 goes in the
            // next new industry gets 22.
            migrationBuilder.InsertData(
                table: "ClientIndustries",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Automotive", (byte)1 },
                    { 2, "Defense", (byte)1 },
                    { 3, "eCommerce/Logistics", (byte)1 },
                    { 4, "Education", (byte)1 },
                    { 5, "Financial Services", (byte)1 },
                    { 6, "Food & Beverage", (byte)1 },
                    { 7, "Government", (byte)1 },
                    { 8, "Healthcare", (byte)1 },
                    { 9, "Hospitality", (byte)1 },
                    { 10, "Industrial", (byte)1 },
                    { 11, "Legal", (byte)1 },
                    { 12, "Life Sciences", (byte)1 },
                    { 13, "Mission Critical", (byte)1 },
                    { 14, "Multi-Family", (byte)1 },
                    { 15, "Not-For-Profit", (byte)1 },
                    { 16, "Professional Services", (byte)1 },
                    { 17, "Real Estate", (byte)1 },
                    { 18, "Retail", (byte)1 },
                    { 19, "Sports", (byte)1 },
                    { 20, "Technology", (byte)1 }
                });

            // The placeholder industry is inserted on its own with the single-row overload and
            // with Status 2, unlike rows 1 to 20. Its Id 21 is the default given to
            // ClientBusinesses.ClientIndustryId below, so this row must exist before that foreign
            // key is added.
            migrationBuilder.InsertData(
                table: "ClientIndustries",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[] { 21, "- Por definir -", (byte)2 });

            // Here the placeholder is row 1 with Status 2, which matches the default of 1 on
            // ClientBusinesses.ClientTypeId.
            migrationBuilder.InsertData(
                table: "ClientTypes",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "- Por definir -", (byte)2 },
                    { 2, "Occupier", (byte)1 },
                    { 3, "Investor", (byte)1 }
                });

            // Row 1 is again the Status 2 placeholder, and it is the target of the Projects
            // default below.
            migrationBuilder.InsertData(
                table: "PrincipalOrAdvisoryAgencies",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "- Por definir -", (byte)2 },
                    { 2, "Principal", (byte)1 },
                    { 3, "Advisory Agency", (byte)1 }
                });

            // Row 1 is the placeholder delivery type. Rows 2 to 9 are the real choices, all with
            // Status 1.
            migrationBuilder.InsertData(
                table: "ProjectDeliveries",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "- Por definir -", (byte)2 },
                    { 2, "Capital Improvement", (byte)1 },
                    { 3, "Consulting Services", (byte)1 },
                    { 4, "Development Advisory", (byte)1 },
                    { 5, "Development Management", (byte)1 },
                    { 6, "Move Management", (byte)1 },
                    { 7, "Program Management", (byte)1 },
                    { 8, "Tenant Improvement Management", (byte)1 },
                    { 9, "Tenant Improvement Oversight", (byte)1 }
                });

            // Because the placeholder is row 18, Projects.RealEstateTypeId defaults to 18 rather
            // than 1. If these rows were renumbered, that default would point at a real type or at
            // no row.
            migrationBuilder.InsertData(
                table: "RealEstateTypes",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Auto", (byte)1 },
                    { 2, "Education", (byte)1 },
                    { 3, "Entertainment", (byte)1 },
                    { 4, "Government", (byte)1 },
                    { 5, "Healthcare", (byte)1 },
                    { 6, "Hospitality", (byte)1 },
                    { 7, "Industrial", (byte)1 },
                    { 8, "Life Sciences", (byte)1 },
                    { 9, "Mission Critical", (byte)1 },
                    { 10, "Multi Use", (byte)1 },
                    { 11, "Multi-Family", (byte)1 },
                    { 12, "Office", (byte)1 },
                    { 13, "Religious", (byte)1 },
                    { 14, "Residential", (byte)1 },
                    { 15, "Retail", (byte)1 },
                    { 16, "Sports", (byte)1 },
                    { 17, "Transportation", (byte)1 },
                    { 18, "- Por definir -", (byte)2 }
                });

            // decimal(18,4) keeps four places after the point and up to fourteen before it, so
            // 12.5 is stored as 12.5000. Existing projects get 0 because the column is required.
            migrationBuilder.AddColumn<decimal>(
                name: "BrokerPercentage",
                table: "Projects",
                type: "decimal(18,4)",
                precision: 18,
                scale: 4,
                nullable: false,
                defaultValue: 0m);

            // The column is nullable with no default, so every existing project gets NULL.
            // Precision 0 keeps whole seconds only.
            migrationBuilder.AddColumn<DateTime>(
                name: "DateAwarded",
                table: "Projects",
                type: "datetime(0)",
                precision: 0,
                nullable: true);

            // Every existing project is set to 1, the placeholder agency seeded above.
            migrationBuilder.AddColumn<int>(
                name: "PrincipalOrAdvisoryAgencyId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 1);

            // Every existing project is set to 1, the placeholder delivery type.
            migrationBuilder.AddColumn<int>(
                name: "ProjectDeliveryId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 1);

            // Default 18 is the RealEstateTypes placeholder. With a default of 1, every existing
            // project would read as type Auto.
            migrationBuilder.AddColumn<int>(
                name: "RealEstateTypeId",
                table: "Projects",
                type: "int",
                nullable: false,
                defaultValue: 18);

            // Default 21 is the placeholder industry. With 1, every existing business would read
            // as Automotive.
            migrationBuilder.AddColumn<int>(
                name: "ClientIndustryId",
                table: "ClientBusinesses",
                type: "int",
                nullable: false,
                defaultValue: 21);

            // Every existing business is set to 1, the placeholder client type.
            migrationBuilder.AddColumn<int>(
                name: "ClientTypeId",
                table: "ClientBusinesses",
                type: "int",
                nullable: false,
                defaultValue: 1);

            // There is one named index per new foreign-key column, created before the keys. MySQL
            // needs an index on a foreign-key column and would otherwise create its own, so
            // creating them first keeps the names that Down drops.
            migrationBuilder.CreateIndex(
                name: "IX_ClientBusinesses_ClientIndustryId",
                table: "ClientBusinesses",
                column: "ClientIndustryId");

            migrationBuilder.CreateIndex(
                name: "IX_ClientBusinesses_ClientTypeId",
                table: "ClientBusinesses",
                column: "ClientTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Projects_PrincipalOrAdvisoryAgencyId",
                table: "Projects",
                column: "PrincipalOrAdvisoryAgencyId");

            migrationBuilder.CreateIndex(
                name: "IX_Projects_ProjectDeliveryId",
                table: "Projects",
                column: "ProjectDeliveryId");

            migrationBuilder.CreateIndex(
                name: "IX_Projects_RealEstateTypeId",
                table: "Projects",
                column: "RealEstateTypeId");

            // Cascade means deleting a lookup row also deletes every project that points at it, so
            // removing a placeholder row would remove all projects still set to it. This
            // constraint name must match the string Down drops, character for character.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_PrincipalOrAdvisoryAgencies_PrincipalOrAdvisoryAgen~",
                table: "Projects",
                column: "PrincipalOrAdvisoryAgencyId",
                principalTable: "PrincipalOrAdvisoryAgencies",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // This key also cascades, from ProjectDeliveries to Projects.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_ProjectDeliveries_ProjectDeliveryId",
                table: "Projects",
                column: "ProjectDeliveryId",
                principalTable: "ProjectDeliveries",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Projects_RealEstateTypes_RealEstateTypeId",
                table: "Projects",
                column: "RealEstateTypeId",
                principalTable: "RealEstateTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Both ClientBusinesses keys cascade as well. Deleting the industry row 21 or the type
            // row 1 deletes every business still on that placeholder.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientBusinesses_ClientIndustries_ClientIndustryId",
                table: "ClientBusinesses",
                column: "ClientIndustryId",
                principalTable: "ClientIndustries",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_ClientBusinesses_ClientTypes_ClientTypeId",
                table: "ClientBusinesses",
                column: "ClientTypeId",
                principalTable: "ClientTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys go first: the lookup tables below cannot be dropped while the Projects
            // and ClientBusinesses columns still reference them.
            migrationBuilder.DropForeignKey(
                name: "FK_ClientBusinesses_ClientIndustries_ClientIndustryId",
                table: "ClientBusinesses");

            migrationBuilder.DropForeignKey(
                name: "FK_ClientBusinesses_ClientTypes_ClientTypeId",
                table: "ClientBusinesses");

            // This constraint name is cut short with a tilde, so it has to match the name stored
            // in the database, not the full generated name.
            migrationBuilder.DropForeignKey(
                name: "FK_Projects_PrincipalOrAdvisoryAgencies_PrincipalOrAdvisoryAgen~",
                table: "Projects");

            migrationBuilder.DropForeignKey(
                name: "FK_Projects_ProjectDeliveries_ProjectDeliveryId",
                table: "Projects");

            migrationBuilder.DropForeignKey(
                name: "FK_Projects_RealEstateTypes_RealEstateTypeId",
                table: "Projects");

            // Dropping the lookup tables also discards every row seeded or entered in them, so
            // re-applying Up starts them empty.
            migrationBuilder.DropTable(
                name: "ClientIndustries");

            // The five table drops do not depend on each other. Only their place after the
            // foreign-key drops matters.
            migrationBuilder.DropTable(
                name: "ClientTypes");

            migrationBuilder.DropTable(
                name: "PrincipalOrAdvisoryAgencies");

            migrationBuilder.DropTable(
                name: "ProjectDeliveries");

            migrationBuilder.DropTable(
                name: "RealEstateTypes");

            // On MySQL the index behind a foreign key stays after the constraint is dropped, so it
            // is removed here before its column.
            migrationBuilder.DropIndex(
                name: "IX_Projects_PrincipalOrAdvisoryAgencyId",
                table: "Projects");

            migrationBuilder.DropIndex(
                name: "IX_Projects_ProjectDeliveryId",
                table: "Projects");

            migrationBuilder.DropIndex(
                name: "IX_Projects_RealEstateTypeId",
                table: "Projects");

            migrationBuilder.DropIndex(
                name: "IX_ClientBusinesses_ClientIndustryId",
                table: "ClientBusinesses");

            migrationBuilder.DropIndex(
                name: "IX_ClientBusinesses_ClientTypeId",
                table: "ClientBusinesses");

            // Dropping these columns loses their project data for good, including broker
            // percentage and award date.
            migrationBuilder.DropColumn(
                name: "BrokerPercentage",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "DateAwarded",
                table: "Projects");

            // On a later Up, these three Id columns come back with their defaults, so each project
            // is reset to the placeholder rows rather than its former choice.
            migrationBuilder.DropColumn(
                name: "PrincipalOrAdvisoryAgencyId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "ProjectDeliveryId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "RealEstateTypeId",
                table: "Projects");

            // The same holds for ClientBusinesses: re-applying Up sets ClientIndustryId to 21 and
            // ClientTypeId to 1 on every row.
            migrationBuilder.DropColumn(
                name: "ClientIndustryId",
                table: "ClientBusinesses");

            migrationBuilder.DropColumn(
                name: "ClientTypeId",
                table: "ClientBusinesses");

            // This puts back the LastUpdate values seeded by the previous migration, so the
            // rolled-back data matches that model snapshot. DateTimeKind.Local is not stored, so
            // the value is written as given, with no time zone change.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 1,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 23, 45, 24, 1, DateTimeKind.Local).AddTicks(500));

            // Rows 2 to 4 differ only in their tick offsets. The values must stay exactly as
            // seeded, or the next model diff will report a data change.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 23, 45, 24, 1, DateTimeKind.Local).AddTicks(2036));

            // AddTicks(2063) adds 206.3 microseconds on top of the 1 ms already in the
            // constructor, so row 3 sits 1.2063 ms past the second.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 23, 45, 24, 1, DateTimeKind.Local).AddTicks(2063));

            // Row 4 ends at 1.2071 ms, 0.8 microseconds after row 3.
            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 23, 45, 24, 1, DateTimeKind.Local).AddTicks(2071));
        }
    }
}
