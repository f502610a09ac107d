/*
 * Moves currency history into its own table. Up creates CurrencyTypeHistory, which holds a
 * description, a three-character short code, USD and MXN rates, a last-update time and a status
 * byte. It then removes the Discriminator column from CurrencyTypes and adds a non-null MXN rate
 * column there. Down runs the same steps back to front. No data moves in either direction: Up
 * copies no rows into the history table, and Down moves none back.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Metadata;

namespace Persistence.EFCore.Migrations {
    [DbContext(typeof(DataContext.TelnelorContext))]
    [Migration("20241214191640_PartialUpdate202412141416")]
    public partial class PartialUpdate202412141416 :
        Migration {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Action is added by PartialUpdate202412142010.
            migrationBuilder.CreateTable(
                name: "CurrencyTypeHistory",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ShortDescription = table.Column<string>(type: "varchar(3)", maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UsdExchange = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false, defaultValue: 1m),
                    MxnToUsdExchange = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false, defaultValue: 0.05126943m),
                    LastUpdate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    // Id is an identity column, so MySQL assigns the keys of history rows and
                    // inserts do not need to supply one.
                    table.PrimaryKey("PK_CurrencyTypeHistory", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // History rows now live in CurrencyTypeHistory, so CurrencyTypes drops the
            // discriminator that PartialUpdate202412141405 added and gains the MXN rate.
            migrationBuilder.DropColumn(
                name: "Discriminator",
                table: "CurrencyTypes");

            // The column is non-null with a default, so every existing currency type receives
            // 0.05126943 when it is added. The history table uses the same default.
            migrationBuilder.AddColumn<decimal>(
                name: "MxnToUsdExchange",
                table: "CurrencyTypes",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0.05126943m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses the Up steps, so the last column Up added is the first one removed.
            migrationBuilder.DropColumn(
                name: "MxnToUsdExchange",
                table: "CurrencyTypes");

            // The discriminator comes back as non-null longtext with no default, and the values Up
            // dropped are not restored.
            migrationBuilder.AddColumn<string>(
                    name: "Discriminator",
                    table: "CurrencyTypes",
                    type: "longtext",
                    nullable: false)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Dropping the table last discards every history row written since Up ran.
            migrationBuilder.DropTable(
                name: "CurrencyTypeHistory");
        }

    }
}
