/*
 * An Entity Framework Core migration for the TelnelorContext model that adds to ProjectStaff an
 * employee link, a position, a work modality, a date range and two percentage columns, and
 * rewrites the LastUpdate values of four CurrencyTypes seed rows. Up adds the columns first, then
 * indexes EmployeeId and ties it to Employees. Down works in reverse: it removes the foreign key
 * and index before dropping the columns they depend on, then restores the earlier LastUpdate
 * values.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;


#region

#nullable disable

#endregion


namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240117044930_PartialUpdate202401162349")]
    public partial class PartialUpdate202401162349 : Migration
    {
        #region Protected Methods
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows receive EmployeeId 0, so the foreign key added at the end needs an
            // Employees row with Id 0 for any ProjectStaff row already present.
            migrationBuilder.AddColumn<int>("EmployeeId", "ProjectStaff", "int", nullable: false, defaultValue: 0);

            migrationBuilder.AddColumn<int>("Position", "ProjectStaff", "int", nullable: false, defaultValue: 0);

            // Existing rows start with modality 1 rather than 0; tinyint unsigned limits the value
            // to 0–255.
            migrationBuilder.AddColumn<byte>(
                name: "ProjectWorkModality",
                table: "ProjectStaff",
                type: "tinyint unsigned",
                nullable: false,
                defaultValue: (byte)1);

            // Existing rows receive DateTime.MinValue; precision 0 keeps whole seconds only.
            migrationBuilder.AddColumn<DateTime>("FromDate", "ProjectStaff", "datetime(0)", precision: 0, nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<DateTime>("ToDate", "ProjectStaff", "datetime(0)", precision: 0, nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // decimal(18,4) keeps four fractional digits, so 0.125 is stored as 0.1250; existing
            // rows start at 0.
            migrationBuilder.AddColumn<decimal>("WorkingPct", "ProjectStaff", "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>("ClientCostPct", "ProjectStaff", "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0m);

            // Only the LastUpdate column of the seed rows with Id 1 to 4 changes here.
            migrationBuilder.UpdateData("CurrencyTypes", "Id", 1, "LastUpdate", new DateTime(2024, 1, 16, 23, 49, 28, 822, DateTimeKind.Local).AddTicks(9310));

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 2, "LastUpdate", new DateTime(2024, 1, 16, 23, 49, 28, 823, DateTimeKind.Local).AddTicks(556));

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 3, "LastUpdate", new DateTime(2024, 1, 16, 23, 49, 28, 823, DateTimeKind.Local).AddTicks(571));

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 4, "LastUpdate", new DateTime(2024, 1, 16, 23, 49, 28, 823, DateTimeKind.Local).AddTicks(575));

            // The index on EmployeeId backs the foreign key that follows and lookups of staff by
            // employee.
            migrationBuilder.CreateIndex("IX_ProjectStaff_EmployeeId", "ProjectStaff", "EmployeeId");

            // With cascade, deleting an Employees row also deletes every ProjectStaff row that
            // references it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectStaff_Employees_EmployeeId",
                table: "ProjectStaff",
                column: "EmployeeId",
                principalTable: "Employees",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint must go first, because the index and the EmployeeId column cannot be
            // dropped while it references them.
            migrationBuilder.DropForeignKey("FK_ProjectStaff_Employees_EmployeeId", "ProjectStaff");

            migrationBuilder.DropIndex("IX_ProjectStaff_EmployeeId", "ProjectStaff");

            // Dropping these columns discards their values; running Up again refills them only
            // with the defaults.
            migrationBuilder.DropColumn("ClientCostPct", "ProjectStaff");

            migrationBuilder.DropColumn("EmployeeId", "ProjectStaff");

            migrationBuilder.DropColumn("FromDate", "ProjectStaff");

            migrationBuilder.DropColumn("Position", "ProjectStaff");

            migrationBuilder.DropColumn("ProjectWorkModality", "ProjectStaff");

            migrationBuilder.DropColumn("ToDate", "ProjectStaff");

            migrationBuilder.DropColumn("WorkingPct", "ProjectStaff");

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 1, "LastUpdate", new DateTime(2024, 1, 16, 23, 46, 52, 781, DateTimeKind.Local).AddTicks(9109));

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 2, "LastUpdate", new DateTime(2024, 1, 16, 23, 46, 52, 782, DateTimeKind.Local).AddTicks(336));

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 3, "LastUpdate", new DateTime(2024, 1, 16, 23, 46, 52, 782, DateTimeKind.Local).AddTicks(352));

            migrationBuilder.UpdateData("CurrencyTypes", "Id", 4, "LastUpdate", new DateTime(2024, 1, 16, 23, 46, 52, 782, DateTimeKind.Local).AddTicks(356));
        }
        #endregion
    }
}
