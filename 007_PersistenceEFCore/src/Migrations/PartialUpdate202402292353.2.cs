using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240301045344_PartialUpdate202402292353")]
    public partial class PartialUpdate202402292353 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // These names are cut to MySQL's 64-character identifier limit and end in "~". Keep
            // them exactly as they are, or the drop will not find the existing key.
            migrationBuilder.DropForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_ParkingUnits_BasePosit~",
                table: "ParkingPositionRentInformationMapping");

            migrationBuilder.DropForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_RentInformations_Rent~",
                table: "ParkingPositionRentInformationMapping");

            migrationBuilder.DropForeignKey(
                name: "FK_RentInformations_LeaseInformations_LeaseInformationId",
                table: "RentInformations");

            // A foreign key's delete rule cannot be changed in place, so each key is dropped above
            // and re-created here under the same name. With Restrict, deleting a parking unit that
            // still has mapping rows fails, so those rows must be deleted first.
            migrationBuilder.AddForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_ParkingUnits_BasePosit~",
                table: "ParkingPositionRentInformationMapping",
                column: "BaseParkingPositionId",
                principalTable: "ParkingUnits",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_RentInformations_Rent~",
                table: "ParkingPositionRentInformationMapping",
                column: "RentInformationId",
                principalTable: "RentInformations",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // With Restrict, deleting a lease fails while rent records point at it. Delete its
            // mappings, then its rent records, then the lease.
            migrationBuilder.AddForeignKey(
                name: "FK_RentInformations_LeaseInformations_LeaseInformationId",
                table: "RentInformations",
                column: "LeaseInformationId",
                principalTable: "LeaseInformations",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_ParkingUnits_BasePosit~",
                table: "ParkingPositionRentInformationMapping");

            migrationBuilder.DropForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_RentInformations_Rent~",
                table: "ParkingPositionRentInformationMapping");

            migrationBuilder.DropForeignKey(
                name: "FK_RentInformations_LeaseInformations_LeaseInformationId",
                table: "RentInformations");

            migrationBuilder.AddForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_ParkingUnits_BasePosit~",
                table: "ParkingPositionRentInformationMapping",
                column: "BaseParkingPositionId",
                principalTable: "ParkingUnits",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_ParkingPositionRentInformationMapping_RentInformations_Rent~",
                table: "ParkingPositionRentInformationMapping",
                column: "RentInformationId",
                principalTable: "RentInformations",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // With Cascade restored, deleting one lease removes its rent records and, through
            // them, their parking mapping rows.
            migrationBuilder.AddForeignKey(
                name: "FK_RentInformations_LeaseInformations_LeaseInformationId",
                table: "RentInformations",
                column: "LeaseInformationId",
                principalTable: "LeaseInformations",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
