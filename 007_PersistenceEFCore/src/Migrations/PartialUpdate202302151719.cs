using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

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

            migrationBuilder.DropColumn(
                name: "PrincipalOrAdvisoryAgencyId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "ProjectDeliveryId",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "RealEstateTypeId",
                table: "Projects");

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

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 23, 45, 24, 1, DateTimeKind.Local).AddTicks(2063));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2023, 2, 12, 23, 45, 24, 1, DateTimeKind.Local).AddTicks(2071));
        }
    }
}
