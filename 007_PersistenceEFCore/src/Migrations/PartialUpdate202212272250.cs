using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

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

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 2,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4574));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 3,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4587));

            migrationBuilder.UpdateData(
                table: "CurrencyTypes",
                keyColumn: "Id",
                keyValue: 4,
                column: "LastUpdate",
                value: new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4590));
        }
    }
}
