/*
 * Brings the schema in line with the current model in one step. Up adds an EmployeeSalaries table
 * tied to EmployeeExtensions and resizes several file-path and RFC columns. It drops the per-row
 * exchange-rate columns, renames columns in four tables, and removes the invoice-status columns
 * and their lookup table from supplier payments. It also makes DeliveryTypeId nullable, switches
 * two foreign keys to cascade deletes, and rewrites several seed values. Down works back through
 * these changes. It re-creates dropped columns with fixed defaults, so any data that Up removed is
 * not brought back.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
namespace Persistence.EFCore.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Persistence.EFCore.DataContext;
    
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20260418015743_PartialUpdate202604172157")]
    public partial class PartialUpdate202604172157 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both salary amounts are decimal(18,4): four decimal places and up to fourteen digits
            // before the point. Updated stores whole seconds because its precision is 0.
            migrationBuilder.CreateTable(
                name: "EmployeeSalaries",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    SalaryTelnelor = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    SalaryNorvatec = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Updated = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is the identity Id, not EmployeeId, so one employee can own
                    // several salary rows.
                    table.PrimaryKey("PK_EmployeeSalaries", x => x.Id);
                    // The key points at EmployeeExtensions.EmployeeId rather than an Id column.
                    // Cascade means that deleting an EmployeeExtensions row also deletes all of
                    // its salary rows.
                    table.ForeignKey(
                        name: "FK_EmployeeSalaries_EmployeeExtensions_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "EmployeeExtensions",
                        principalColumn: "EmployeeId",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The index is not unique, which matches the primary key choice above: several rows
            // may share one EmployeeId.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeSalaries_EmployeeId",
                table: "EmployeeSalaries",
                column: "EmployeeId");

            // The model has moved on from the steps above: these bring the remaining columns,
            // keys and tables in line with it.
            migrationBuilder.AlterColumn<string>(
                name: "CanceledDocumentFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // As with the column above, the path widens from 150 to 180 characters and becomes
            // nullable. Existing values fit because the type only grows. Empty strings already
            // stored stay empty; they are not turned into null.
            migrationBuilder.AlterColumn<string>(
                name: "ClientRequestFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The third cancellation file path gets the same change: varchar(180), nullable, and
            // the old empty-string default dropped.
            migrationBuilder.AlterColumn<string>(
                name: "SupportEmailFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The four invoice file paths on ClientInvoiceMasters get the same change as the
            // cancellation paths, starting with the PDF path.
            migrationBuilder.AlterColumn<string>(
                name: "InvoicePdfFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The invoice XML path widens to 180 characters and accepts null.
            migrationBuilder.AlterColumn<string>(
                name: "InvoiceXmlFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The payment complement PDF path gets the same widening and nullability as the other
            // invoice paths.
            migrationBuilder.AlterColumn<string>(
                name: "PaymentComplementPdfFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // This is the last of the four invoice paths changed to varchar(180), nullable.
            migrationBuilder.AlterColumn<string>(
                name: "PaymentComplementXmlFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(180)",
                maxLength: 180,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // This path widens to 192 characters rather than 180, and like the others it becomes
            // nullable with no default.
            migrationBuilder.AlterColumn<string>(
                name: "FilePath",
                table: "ClientLegalDocumentFiles",
                type: "varchar(192)",
                maxLength: 192,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(150)",
                oldMaxLength: 150,
                oldNullable: false,
                oldDefaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The client RFC widens from 13 to 30 characters and stays nullable, so no stored
            // value is affected.
            migrationBuilder.AlterColumn<string>(
                name: "ClientRfc",
                table: "ClientInvoiceMasters",
                type: "varchar(30)",
                maxLength: 30,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(13)",
                oldMaxLength: 13,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The employee RFC gets the same widening from 13 to 30 characters and stays nullable.
            migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "EmployeeExtensions",
                type: "varchar(30)",
                maxLength: 30,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(13)",
                oldMaxLength: 13,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Unlike the two RFC changes above, this one narrows the column from 50 to 30
            // characters. In MySQL strict mode the ALTER fails if any supplier RFC is longer than
            // 30 characters; outside strict mode such values are truncated.
            migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "Suppliers",
                type: "varchar(30)",
                maxLength: 30,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(50)",
                oldMaxLength: 50,
                oldNullable: false)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // From here the stored exchange-rate columns are dropped table by table. Their values
            // are lost, and Down re-adds the columns filled with 0.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMxn",
                table: "ClientInvoiceMasters");

            // The USD rate on client invoices goes the same way as the MXN rate above it.
            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "ClientInvoiceMasters");

            // Projects loses both of its stored rates.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMxn",
                table: "Projects");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "Projects");

            // Recognizances loses both of its stored rates.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMxn",
                table: "Recognizances");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "Recognizances");

            // RecognizanceCancellations carries only a USD rate, so it needs only one drop.
            migrationBuilder.DropColumn(
                name: "ExchangeRateUsd",
                table: "RecognizanceCancellations");

            // ManHoursEmployees stores its rate under the name ExchangeUsd, and that column is
            // dropped as well.
            migrationBuilder.DropColumn(
                name: "ExchangeUsd",
                table: "ManHoursEmployees");

            // The legal-document and expense tables spell the suffixes in upper case (MXN, USD).
            // The names passed here must match exactly.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMXN",
                table: "ProjectClientLegalDocuments");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUSD",
                table: "ProjectClientLegalDocuments");

            // Project expenses lose both of their upper-case rate columns.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMXN",
                table: "ProjectExpenses");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUSD",
                table: "ProjectExpenses");

            // Supplier legal documents lose both of their rate columns, which ends the
            // exchange-rate drops.
            migrationBuilder.DropColumn(
                name: "ExchangeRateMXN",
                table: "ProjectSupplierLegalDocuments");

            migrationBuilder.DropColumn(
                name: "ExchangeRateUSD",
                table: "ProjectSupplierLegalDocuments");

            // RenameColumn changes only the name. The type and the stored data stay, so the old
            // template names now appear as Content.
            migrationBuilder.RenameColumn(
                name: "TemplateName",
                table: "NotificationMailTemplates",
                newName: "Content");

            // The former template-type column keeps its type and values under the name Module.
            migrationBuilder.RenameColumn(
                name: "NotificationMailTemplate_TemplateTypeId",
                table: "NotificationMailTemplates",
                newName: "Module");

            // The four RecognizanceIssue renames keep every stored value. Each old column's data
            // is read under its new name from now on.
            migrationBuilder.RenameColumn(
                name: "Note",
                table: "RecognizanceIssue",
                newName: "Description");

            migrationBuilder.RenameColumn(
                name: "UserName",
                table: "RecognizanceIssue",
                newName: "RegisteredBy");

            // The stored LastUpdate values carry over unchanged as DateTime.
            migrationBuilder.RenameColumn(
                name: "LastUpdate",
                table: "RecognizanceIssue",
                newName: "DateTime");

            // Whatever IsActive held is now read as Solved. The values themselves are not changed.
            migrationBuilder.RenameColumn(
                name: "IsActive",
                table: "RecognizanceIssue",
                newName: "Solved");

            // Path becomes FilePath. The file paths are kept as they are.
            migrationBuilder.RenameColumn(
                name: "Path",
                table: "SupplierLegalDocumentFiles",
                newName: "FilePath");

            // The stored extension strings stay in place and now appear as Comments.
            migrationBuilder.RenameColumn(
                name: "FileExtention",
                table: "SupplierLegalDocumentFiles",
                newName: "Comments");

            // Only the name changes here. Each existing token's stored GeneratedDate value is now
            // read as its Expiry.
            migrationBuilder.RenameColumn(
                name: "GeneratedDate",
                table: "UserPasswordResetTokens",
                newName: "Expiry");

            // The foreign key must go before the index and the column. MySQL refuses to drop an
            // index that a foreign key still needs, or a column that a foreign key still uses.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectSupplierPayments_PaymentInvoiceStatuses_InvoiceStatus~",
                table: "ProjectSupplierPayments");

            // The index is dropped after its foreign key and before the column it covers.
            migrationBuilder.DropIndex(
                name: "IX_ProjectSupplierPayments_InvoiceStatusId",
                table: "ProjectSupplierPayments");

            // The column is removed once neither the key nor the index depends on it.
            migrationBuilder.DropColumn(
                name: "InvoiceStatusId",
                table: "ProjectSupplierPayments");

            // The status date and the other payment fields dropped below lose their data for good.
            // Down re-adds them empty or with fixed defaults.
            migrationBuilder.DropColumn(
                name: "InvoiceStatusDate",
                table: "ProjectSupplierPayments");

            migrationBuilder.DropColumn(
                name: "EstimatedPaymentDate",
                table: "ProjectSupplierPayments");

            migrationBuilder.DropColumn(
                name: "PaymentDate",
                table: "ProjectSupplierPayments");

            migrationBuilder.DropColumn(
                name: "AdmonReceiptFolio",
                table: "ProjectSupplierPayments");

            // The invoice and receipt reference strings are dropped along with the dates.
            migrationBuilder.DropColumn(
                name: "CWInvoice",
                table: "ProjectSupplierPayments");

            migrationBuilder.DropColumn(
                name: "GRCW",
                table: "ProjectSupplierPayments");

            migrationBuilder.DropColumn(
                name: "SupplierInvoice",
                table: "ProjectSupplierPayments");

            // The lookup table can be dropped only now, because the foreign key that referenced it
            // was removed at the start of this block.
            migrationBuilder.DropTable(
                name: "PaymentInvoiceStatuses");

            // Period is nullable with no default, so every existing payment row starts with null.
            migrationBuilder.AddColumn<string>(
                name: "Period",
                table: "ProjectSupplierPayments",
                type: "varchar(6)",
                maxLength: 6,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // DeliveryTypeId becomes nullable. Existing values are kept, and the foreign key stays
            // in place because MySQL does not check null references.
            migrationBuilder.AlterColumn<int>(
                name: "DeliveryTypeId",
                table: "ProjectSupplierLegalDocuments",
                type: "int",
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int",
                oldDefaultValue: 0);

            // MySQL cannot change a foreign key's delete rule in place, so the key is dropped and
            // added again under the same name.
            migrationBuilder.DropForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuers_TelnelorIssuerId",
                table: "ClientInvoiceMasters");

            // With Cascade, deleting a TelnelorIssuers row now also deletes every
            // ClientInvoiceMasters row that references it. Down puts back Restrict, which blocks
            // such deletes.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuers_TelnelorIssuerId",
                table: "ClientInvoiceMasters",
                column: "TelnelorIssuerId",
                principalTable: "TelnelorIssuers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // This foreign key needs the same drop-and-re-add to change its delete rule.
            migrationBuilder.DropForeignKey(
                name: "FK_Projects_CurrencyTypes_CurrencyTypeId",
                table: "Projects");

            // With Cascade, deleting a currency type now also deletes every project that uses it,
            // rather than the delete being refused.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_CurrencyTypes_CurrencyTypeId",
                table: "Projects",
                column: "CurrencyTypeId",
                principalTable: "CurrencyTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Seed rows whose values the model has changed since they were inserted.
            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 1,
                column: "Description",
                value: "Ana Lozano");

            // Each seed update replaces the Description of one business unit, matched by Id. Down
            // writes back the earlier text for the same Ids 1 to 15.
            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 2,
                column: "Description",
                value: "Bruno Castillo");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 3,
                column: "Description",
                value: "Carla Ibarra");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 4,
                column: "Description",
                value: "Diego Fuentes");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 5,
                column: "Description",
                value: "Elena Varela");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 6,
                column: "Description",
                value: "Felipe Ortega");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 7,
                column: "Description",
                value: "Gloria Medina");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 8,
                column: "Description",
                value: "Hugo Salinas");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 9,
                column: "Description",
                value: "Irene Vidal");

            // The business-unit updates continue row by row, one Id each, up to Id 15.
            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 10,
                column: "Description",
                value: "Julio Robles");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 11,
                column: "Description",
                value: "Karen Soto");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 12,
                column: "Description",
                value: "Lucas Herrera");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 13,
                column: "Description",
                value: "Marta Aguilar");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 14,
                column: "Description",
                value: "Nicolás Rivas");

            // This is the last business-unit update; Id 15 closes the range that Down restores.
            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 15,
                column: "Description",
                value: "Olga Cordero");

            // Only units 2 and 4 get a new commercial name. The other unit rows are left
            // untouched.
            migrationBuilder.UpdateData(
                table: "TelnelorUnits",
                keyColumn: "Id",
                keyValue: 2,
                column: "CommercialName",
                value: "ALTAVISTA GESTIÓN S DE RL DE CV");

            migrationBuilder.UpdateData(
                table: "TelnelorUnits",
                keyColumn: "Id",
                keyValue: 4,
                column: "CommercialName",
                value: "EI MONTEVERDE");

            // The first computer supplier row gets a new description, and Down restores the old
            // one.
            migrationBuilder.UpdateData(
                table: "ComputerSupplier",
                keyColumn: "Id",
                keyValue: 1,
                column: "Description",
                value: "Oficial LORLERA");

            // This updates the stored value of configuration entry 3, which is keyed only by its
            // Id.
            migrationBuilder.UpdateData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 3,
                column: "Value",
                value: "mailhost.example");

            // This replaces the stored password value of user 1. Down writes back a different
            // value, so a rollback changes this user's password column again.
            migrationBuilder.UpdateData(
                table: "Users",
                keyColumn: "Id",
                keyValue: 1,
                column: "Password",
                value: "0DPiKuNIrrVmD8IUCuw1hQxNqZc=");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down starts by undoing the seed updates. It writes back the earlier descriptions of
            // business units 1 to 15 in the same Id order that Up used.
            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 1,
                column: "Description",
                value: "Laura Vidal");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 2,
                column: "Description",
                value: "Diego Ortega");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 3,
                column: "Description",
                value: "Tomás Rivera");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 4,
                column: "Description",
                value: "Irene Castillo");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 5,
                column: "Description",
                value: "Pablo Medina");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 6,
                column: "Description",
                value: "Sofía Herrera");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 7,
                column: "Description",
                value: "Nora Delgado");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 8,
                column: "Description",
                value: "Lucía Fuentes");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 9,
                column: "Description",
                value: "Marcos Ibarra");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 10,
                column: "Description",
                value: "Raúl Campos");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 11,
                column: "Description",
                value: "Elena Suárez");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 12,
                column: "Description",
                value: "Carmen Robles");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 13,
                column: "Description",
                value: "Hugo Salinas");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 14,
                column: "Description",
                value: "Víctor Quintero");

            migrationBuilder.UpdateData(
                table: "TelnelorBusinessUnits",
                keyColumn: "Id",
                keyValue: 15,
                column: "Description",
                value: "Iván Lozano");

            // The earlier commercial names of units 2 and 4 are put back.
            migrationBuilder.UpdateData(
                table: "TelnelorUnits",
                keyColumn: "Id",
                keyValue: 2,
                column: "CommercialName",
                value: "C&W ADMINISTRACIÓN S DE RL DE CV");

            migrationBuilder.UpdateData(
                table: "TelnelorUnits",
                keyColumn: "Id",
                keyValue: 4,
                column: "CommercialName",
                value: "EI PELNEVEL");

            // The first computer supplier gets its earlier description back.
            migrationBuilder.UpdateData(
                table: "ComputerSupplier",
                keyColumn: "Id",
                keyValue: 1,
                column: "Description",
                value: "Oficial C&W");

            // Configuration entry 3 gets its earlier value back.
            migrationBuilder.UpdateData(
                table: "GeneralConfigurations",
                keyColumn: "Id",
                keyValue: 3,
                column: "Value",
                value: "mail.mailhost.example");

            // User 1's password column receives the value Down holds for it, not necessarily the
            // one stored before Up ran.
            migrationBuilder.UpdateData(
                table: "Users",
                keyColumn: "Id",
                keyValue: 1,
                column: "Password",
                value: "ADMIN_PASSWORD_HASH_PLACEHOLDER");

            // To undo the cascade, the project-to-currency key is dropped and re-created.
            migrationBuilder.DropForeignKey(
                name: "FK_Projects_CurrencyTypes_CurrencyTypeId",
                table: "Projects");

            // With Restrict again, deleting a currency type that any project still references is
            // refused.
            migrationBuilder.AddForeignKey(
                name: "FK_Projects_CurrencyTypes_CurrencyTypeId",
                table: "Projects",
                column: "CurrencyTypeId",
                principalTable: "CurrencyTypes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // The invoice-to-issuer key goes through the same drop and re-create.
            migrationBuilder.DropForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuers_TelnelorIssuerId",
                table: "ClientInvoiceMasters");

            // Deleting an issuer that client invoices still reference is blocked again.
            migrationBuilder.AddForeignKey(
                name: "FK_ClientInvoiceMasters_TelnelorIssuers_TelnelorIssuerId",
                table: "ClientInvoiceMasters",
                column: "TelnelorIssuerId",
                principalTable: "TelnelorIssuers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // The column returns to non-null with default 0. In MySQL strict mode this ALTER fails
            // while any row still holds null.
            migrationBuilder.AlterColumn<int>(
                name: "DeliveryTypeId",
                table: "ProjectSupplierLegalDocuments",
                type: "int",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(int),
                oldType: "int",
                oldNullable: true);

            // Dropping Period discards every period value stored since Up.
            migrationBuilder.DropColumn(
                name: "Period",
                table: "ProjectSupplierPayments");

            // The lookup table is re-created before the column, index and foreign key that depend
            // on it. Its Id has no identity annotation, so inserts must supply the Id. Down adds
            // no rows to it.
            migrationBuilder.CreateTable(
                name: "PaymentInvoiceStatuses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    // Id alone is the primary key, which gives the foreign key added below a key
                    // to point at.
                    table.PrimaryKey("PK_PaymentInvoiceStatuses", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // These four reference columns come back as nullable varchar(50), so existing payments
            // get null. The strings dropped by Up are not recovered.
            migrationBuilder.AddColumn<string>(
                name: "SupplierInvoice",
                table: "ProjectSupplierPayments",
                type: "varchar(50)",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Like the other reference columns, this one returns as nullable varchar(50).
            migrationBuilder.AddColumn<string>(
                name: "GRCW",
                table: "ProjectSupplierPayments",
                type: "varchar(50)",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // This column returns empty, as nullable varchar(50).
            migrationBuilder.AddColumn<string>(
                name: "CWInvoice",
                table: "ProjectSupplierPayments",
                type: "varchar(50)",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // This column returns the same way, as nullable varchar(50) with no default.
            migrationBuilder.AddColumn<string>(
                name: "AdmonReceiptFolio",
                table: "ProjectSupplierPayments",
                type: "varchar(50)",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // The date columns come back non-null. Each existing row receives the earliest
            // DateTime value, midnight of year 1, because no real date is available.
            migrationBuilder.AddColumn<DateTime>(
                name: "PaymentDate",
                table: "ProjectSupplierPayments",
                type: "datetime(0)",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // The estimated payment date gets the same year-1 default.
            migrationBuilder.AddColumn<DateTime>(
                name: "EstimatedPaymentDate",
                table: "ProjectSupplierPayments",
                type: "datetime(0)",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // The invoice status date gets the same year-1 default.
            migrationBuilder.AddColumn<DateTime>(
                name: "InvoiceStatusDate",
                table: "ProjectSupplierPayments",
                type: "datetime(0)",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Every existing payment receives status Id 1 as the column is added.
            migrationBuilder.AddColumn<int>(
                name: "InvoiceStatusId",
                table: "ProjectSupplierPayments",
                type: "int",
                nullable: false,
                defaultValue: 1);

            // The index goes on before the foreign key, in the reverse of the order Up used to
            // remove them.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierPayments_InvoiceStatusId",
                table: "ProjectSupplierPayments",
                column: "InvoiceStatusId");

            // The key is added last, after its principal table, column and index exist. With
            // Cascade, deleting a status row also deletes every payment that references it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectSupplierPayments_PaymentInvoiceStatuses_InvoiceStatus~",
                table: "ProjectSupplierPayments",
                column: "InvoiceStatusId",
                principalTable: "PaymentInvoiceStatuses",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // The renames are undone in the reverse order of Up. As before, each one changes only
            // the name and leaves the stored values as they are.
            migrationBuilder.RenameColumn(
                name: "Expiry",
                table: "UserPasswordResetTokens",
                newName: "GeneratedDate");

            migrationBuilder.RenameColumn(
                name: "Comments",
                table: "SupplierLegalDocumentFiles",
                newName: "FileExtention");

            migrationBuilder.RenameColumn(
                name: "FilePath",
                table: "SupplierLegalDocumentFiles",
                newName: "Path");

            // Solved turns back into IsActive, and its values are kept unchanged.
            migrationBuilder.RenameColumn(
                name: "Solved",
                table: "RecognizanceIssue",
                newName: "IsActive");

            migrationBuilder.RenameColumn(
                name: "DateTime",
                table: "RecognizanceIssue",
                newName: "LastUpdate");

            migrationBuilder.RenameColumn(
                name: "RegisteredBy",
                table: "RecognizanceIssue",
                newName: "UserName");

            migrationBuilder.RenameColumn(
                name: "Description",
                table: "RecognizanceIssue",
                newName: "Note");

            // The notification template columns get their earlier names back.
            migrationBuilder.RenameColumn(
                name: "Module",
                table: "NotificationMailTemplates",
                newName: "NotificationMailTemplate_TemplateTypeId");

            migrationBuilder.RenameColumn(
                name: "Content",
                table: "NotificationMailTemplates",
                newName: "TemplateName");

            // The rate columns return as non-null decimal(18,8) with default 0. Every existing row
            // holds 0, not the rate it had before Up.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUSD",
                table: "ProjectSupplierLegalDocuments",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMXN",
                table: "ProjectSupplierLegalDocuments",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUSD",
                table: "ProjectExpenses",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMXN",
                table: "ProjectExpenses",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUSD",
                table: "ProjectClientLegalDocuments",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMXN",
                table: "ProjectClientLegalDocuments",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // ManHoursEmployees gets back its single USD rate column at 0.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeUsd",
                table: "ManHoursEmployees",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // Cancellations get back only a USD rate, matching the one column Up removed.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "RecognizanceCancellations",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "Recognizances",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMxn",
                table: "Recognizances",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // The project rates are re-added at 0, with the USD rate first, followed by MXN.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "Projects",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMxn",
                table: "Projects",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // Client invoices are the last table to get their two rate columns back.
            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateUsd",
                table: "ClientInvoiceMasters",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "ExchangeRateMxn",
                table: "ClientInvoiceMasters",
                type: "decimal(18,8)",
                precision: 18,
                scale: 8,
                nullable: false,
                defaultValue: 0m);

            // The supplier RFC widens back to 50 characters, but values truncated by Up are not
            // lengthened again.
            migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "Suppliers",
                type: "varchar(50)",
                maxLength: 50,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(30)",
                oldMaxLength: 30,
                oldNullable: false)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // Narrowing back to 13 characters fails in MySQL strict mode if any employee RFC is
            // longer; outside strict mode such values are cut.
            migrationBuilder.AlterColumn<string>(
                name: "RFC",
                table: "EmployeeExtensions",
                type: "varchar(13)",
                maxLength: 13,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(30)",
                oldMaxLength: 30,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The client RFC narrows back to 13 characters under the same rule as the employee
            // RFC.
            migrationBuilder.AlterColumn<string>(
                name: "ClientRfc",
                table: "ClientInvoiceMasters",
                type: "varchar(13)",
                maxLength: 13,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "varchar(30)",
                oldMaxLength: 30,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The path returns to varchar(150), non-null with an empty-string default. Paths
            // longer than 150 characters no longer fit.
            migrationBuilder.AlterColumn<string>(
                name: "FilePath",
                table: "ClientLegalDocumentFiles",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(192)",
                oldMaxLength: 192,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The four invoice paths narrow back to 150 characters in the reverse of the order Up
            // widened them.
            migrationBuilder.AlterColumn<string>(
                name: "PaymentComplementXmlFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AlterColumn<string>(
                name: "PaymentComplementPdfFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AlterColumn<string>(
                name: "InvoiceXmlFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AlterColumn<string>(
                name: "InvoicePdfFilePath",
                table: "ClientInvoiceMasters",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The cancellation paths are restored last among the paths, in the reverse of the
            // order Up used.
            migrationBuilder.AlterColumn<string>(
                name: "SupportEmailFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AlterColumn<string>(
                name: "ClientRequestFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AlterColumn<string>(
                name: "CanceledDocumentFilePath",
                table: "ClientInvoiceCancellations",
                type: "varchar(150)",
                maxLength: 150,
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "varchar(180)",
                oldMaxLength: 180,
                oldNullable: true)
                .Annotation("MySql:CharSet", "utf8mb4")
                .OldAnnotation("MySql:CharSet", "utf8mb4");

            // The salary table goes last, undoing the first step of Up. Its foreign key and index
            // are dropped with it, and every salary row is lost.
            migrationBuilder.DropTable(
                name: "EmployeeSalaries");
        }

    }
}
