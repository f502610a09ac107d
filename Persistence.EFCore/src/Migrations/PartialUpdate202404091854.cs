/*
 * An Entity Framework Core migration for TelnelorContext that widens the RFC column of
 * ClientBusinesses and resets the LastUpdate values of the CurrencyTypes rows with Id 1 to 4. Down
 * undoes both changes in the same order. The Migration attribute's identifier decides where this
 * step runs among the context's other migrations.
 */
namespace Persistence.EFCore.Migrations;

#region

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#endregion

/// <inheritdoc />
[DbContext(typeof(TelnelorContext))]
[Migration("20240409225504_PartialUpdate202404091854")]
public partial class PartialUpdate202404091854 : Migration {
    /// <inheritdoc />
    protected override void Up( MigrationBuilder migrationBuilder ) {
        // Widens RFC from 13 to 30 characters, keeping it non-nullable and utf8mb4, so stored
        // values still fit unchanged.
        migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "ClientBusinesses",
                type: "varchar(30)",
                maxLength: 30,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(13)",
                oldMaxLength: 13 )
           .Annotation( "MySql:CharSet", "utf8mb4" )
           .OldAnnotation( "MySql:CharSet", "utf8mb4" );

        // Sets LastUpdate on the row whose key column Id equals 1; AddTicks(7223) adds 0.7223 ms,
        // since one tick is 100 ns.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            1,
            "LastUpdate",
            new DateTime( 2024, 4, 9, 18, 55, 1, 397, DateTimeKind.Local ).AddTicks( 7223 ) );

        // Same update for Id 2, with a slightly later tick offset.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            2,
            "LastUpdate",
            new DateTime( 2024, 4, 9, 18, 55, 1, 397, DateTimeKind.Local ).AddTicks( 8404 ) );

        // Same update for Id 3.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            3,
            "LastUpdate",
            new DateTime( 2024, 4, 9, 18, 55, 1, 397, DateTimeKind.Local ).AddTicks( 8420 ) );

        // Same update for Id 4, the last seeded currency row touched here.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            4,
            "LastUpdate",
            new DateTime( 2024, 4, 9, 18, 55, 1, 397, DateTimeKind.Local ).AddTicks( 8423 ) );
    }

    /// <inheritdoc />
    protected override void Down( MigrationBuilder migrationBuilder ) {
        // Narrows RFC back to 13 characters, so any value longer than 13 stored while Up was
        // applied no longer fits.
        migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "ClientBusinesses",
                type: "varchar(13)",
                maxLength: 13,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(30)",
                oldMaxLength: 30 )
           .Annotation( "MySql:CharSet", "utf8mb4" )
           .OldAnnotation( "MySql:CharSet", "utf8mb4" );

        // Puts back the LastUpdate value for Id 1 that Up replaced.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            1,
            "LastUpdate",
            new DateTime( 2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local ).AddTicks( 6184 ) );

        // Puts back the earlier value for Id 2.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            2,
            "LastUpdate",
            new DateTime( 2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local ).AddTicks( 7398 ) );

        // Puts back the earlier value for Id 3.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            3,
            "LastUpdate",
            new DateTime( 2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local ).AddTicks( 7413 ) );

        // Puts back the earlier value for Id 4.
        migrationBuilder.UpdateData(
            "CurrencyTypes",
            "Id",
            4,
            "LastUpdate",
            new DateTime( 2024, 3, 31, 23, 40, 15, 627, DateTimeKind.Local ).AddTicks( 7416 ) );
    }
}
