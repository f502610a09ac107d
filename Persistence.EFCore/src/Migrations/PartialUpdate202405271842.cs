/*
 * An EF Core migration that adds a nullable text column "Body" to the Emails table and rewrites
 * the LastUpdate seed value of the CurrencyTypes rows with Id 1 to 4. Down drops that column and
 * writes back the earlier LastUpdate values. Up and Down must stay mirror images so that rolling
 * back leaves both schema and seed data as they were before Up ran.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Persistence.EFCore.Migrations;

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
#nullable disable

/// <inheritdoc />
[DbContext(typeof(TelnelorContext))]
[Migration("20240527224245_PartialUpdate202405271842")]
public partial class PartialUpdate202405271842 : Migration
{
	/// <inheritdoc />
	protected override void Up(MigrationBuilder migrationBuilder)
	{
		// Being nullable lets existing Emails rows gain the column without a default value. The
		// utf8mb4 annotation is read only by the MySQL provider and gives the column a character
		// set able to hold any Unicode text.
		_ = migrationBuilder.AddColumn<string>(
				name: "Body",
				table: "Emails",
				type: "text",
				nullable: true)
			.Annotation("MySql:CharSet", "utf8mb4");

		// Each UpdateData call matches a single row by its Id and changes only LastUpdate. The
		// result is discarded because the returned builder is not needed.
		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 1,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(2410));

		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 2,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(3090));

		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 3,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(3097));

		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 4,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 42, 43, 748, DateTimeKind.Local).AddTicks(3099));
	}

	/// <inheritdoc />
	protected override void Down(MigrationBuilder migrationBuilder)
	{
		// Dropping Body deletes any email body text stored since Up ran, so a rollback loses that
		// data.
		_ = migrationBuilder.DropColumn(
			name: "Body",
			table: "Emails");

		// These four calls restore the LastUpdate seed values that applied before this migration,
		// row by row for Id 1 to 4.
		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 1,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 24, 4, 764, DateTimeKind.Local).AddTicks(9504));

		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 2,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 24, 4, 765, DateTimeKind.Local).AddTicks(255));

		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 3,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 24, 4, 765, DateTimeKind.Local).AddTicks(263));

		_ = migrationBuilder.UpdateData(
			table: "CurrencyTypes",
			keyColumn: "Id",
			keyValue: 4,
			column: "LastUpdate",
			value: new DateTime(2024, 5, 27, 18, 24, 4, 765, DateTimeKind.Local).AddTicks(265));
	}
}
