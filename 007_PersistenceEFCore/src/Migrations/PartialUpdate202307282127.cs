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
        #region Down

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back drops all six curated-access columns from TelnelorLeaseExtend, and any
            // values stored in them are lost. Applying the migration again brings the columns back
            // without their earlier data.
            migrationBuilder.DropColumn(
                name: "CuratedAccessAttachmentKey",
                table: "TelnelorLeaseExtend");

            migrationBuilder.DropColumn(
                name: "CuratedAccessAttendanceAllowed",
                table: "TelnelorLeaseExtend");

            migrationBuilder.DropColumn(
                name: "CuratedAccessMeetingsMonth",
                table: "TelnelorLeaseExtend");

            migrationBuilder.DropColumn(
                name: "CuratedAccessMeetingsTotal",
                table: "TelnelorLeaseExtend");

            migrationBuilder.DropColumn(
                name: "CuratedAccessPeriodBilledAt",
                table: "TelnelorLeaseExtend");

            migrationBuilder.DropColumn(
                name: "CuratedAccessPeriodBilledByUserKey",
                table: "TelnelorLeaseExtend");
        }
        #endregion
    }
}
