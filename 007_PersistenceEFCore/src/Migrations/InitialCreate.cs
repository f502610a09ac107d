using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Reverses the initial schema by dropping every table it created. The order matters: a
        /// table that another table references through a foreign key can only be dropped once that
        /// other table is gone, or MySQL rejects the drop and the rollback stops partway.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The tables from here to UserNotifications come first because nothing later in this
            // list needs them to be gone before it can be dropped. Moving any of them below a
            // table they point to would break the rollback.
            migrationBuilder.DropTable(
                name: "ClientAcceptanceBys");

            migrationBuilder.DropTable(
                name: "ClientBusinessIssues");

            migrationBuilder.DropTable(
                name: "ClientDocumentIssues");

            migrationBuilder.DropTable(
                name: "ClientInvoiceCancellations");

            migrationBuilder.DropTable(
                name: "ClientInvoiceDetails");

            migrationBuilder.DropTable(
                name: "ClientInvoiceIssues");

            migrationBuilder.DropTable(
                name: "ClientLegalDocumentFiles");

            migrationBuilder.DropTable(
                name: "DeregisteredEmployees");

            migrationBuilder.DropTable(
                name: "EmployeeComputerSupplyLog");

            migrationBuilder.DropTable(
                name: "EmployeeDocuments");

            migrationBuilder.DropTable(
                name: "EmployeeExtraProfile");

            migrationBuilder.DropTable(
                name: "FinancialReportSection1Details");

            migrationBuilder.DropTable(
                name: "FinancialReportSection2Details");

            migrationBuilder.DropTable(
                name: "GeneralConfigurations");

            migrationBuilder.DropTable(
                name: "IVARates");

            migrationBuilder.DropTable(
                name: "Logs");

            migrationBuilder.DropTable(
                name: "ManHoursIssues");

            migrationBuilder.DropTable(
                name: "ProjectClientPayments");

            migrationBuilder.DropTable(
                name: "ProjectExpenses");

            migrationBuilder.DropTable(
                name: "ProjectIssues");

            migrationBuilder.DropTable(
                name: "ProjectPMSupports");

            migrationBuilder.DropTable(
                name: "ProjectSupplierPayments");

            migrationBuilder.DropTable(
                name: "SupplierEvaluations");

            migrationBuilder.DropTable(
                name: "UserNotifications");

            // From here on, each table is dropped only after the tables above that may hold keys
            // into it. For example, ClientDocuments goes after ClientDocumentIssues and
            // ClientLegalDocumentFiles.
            migrationBuilder.DropTable(
                name: "ClientDocuments");

            migrationBuilder.DropTable(
                name: "DeregisterTypes");

            migrationBuilder.DropTable(
                name: "EmployeeExtensions");

            migrationBuilder.DropTable(
                name: "EmployeeDocumentTypes");

            migrationBuilder.DropTable(
                name: "ManHoursDetails");

            migrationBuilder.DropTable(
                name: "ClientInvoiceMasters");

            migrationBuilder.DropTable(
                name: "ProjectClientLegalDocuments");

            migrationBuilder.DropTable(
                name: "Expenses");

            migrationBuilder.DropTable(
                name: "PaymentInvoiceStatuses");

            migrationBuilder.DropTable(
                name: "ProjectSupplierLegalDocuments");

            migrationBuilder.DropTable(
                name: "Notifications");

            // Users stays below UserNotifications and Logs, so any rows pointing at a user are
            // already gone.
            migrationBuilder.DropTable(
                name: "Users");

            migrationBuilder.DropTable(
                name: "ClientDocumentTypes");

            migrationBuilder.DropTable(
                name: "ComputerSupplier");

            migrationBuilder.DropTable(
                name: "EmployeeBenefit");

            migrationBuilder.DropTable(
                name: "EmployeeContractType");

            migrationBuilder.DropTable(
                name: "EmployeeJobLevels");

            migrationBuilder.DropTable(
                name: "EmployeeJobTitles");

            migrationBuilder.DropTable(
                name: "EmployeeSavingFund");

            migrationBuilder.DropTable(
                name: "ManHoursEmployees");

            migrationBuilder.DropTable(
                name: "SatCfdiUsages");

            migrationBuilder.DropTable(
                name: "SatPaymentMethods");

            migrationBuilder.DropTable(
                name: "SatPaymentTypes");

            // ClientBusinesses follows ClientBusinessIssues and the client invoice tables so
            // nothing still refers to it.
            migrationBuilder.DropTable(
                name: "ClientBusinesses");

            migrationBuilder.DropTable(
                name: "GlobalExpenses");

            migrationBuilder.DropTable(
                name: "CurrencyTypes");

            migrationBuilder.DropTable(
                name: "LegalDocumentStatuses");

            migrationBuilder.DropTable(
                name: "LegalDocumentTypes");

            migrationBuilder.DropTable(
                name: "ProjectSuppliers");

            migrationBuilder.DropTable(
                name: "ManHoursPeriods");

            // Projects is dropped only after every Project* detail, payment, expense and issue
            // table above it.
            migrationBuilder.DropTable(
                name: "Projects");

            migrationBuilder.DropTable(
                name: "Suppliers");

            // Clients goes after ClientBusinesses and the client document and invoice tables that
            // may reference it.
            migrationBuilder.DropTable(
                name: "Clients");

            migrationBuilder.DropTable(
                name: "TelnelorBusinessUnits");

            migrationBuilder.DropTable(
                name: "TelnelorUnits");

            migrationBuilder.DropTable(
                name: "ProjectAssignments");

            migrationBuilder.DropTable(
                name: "ProjectTypes");

            migrationBuilder.DropTable(
                name: "Regions");

            migrationBuilder.DropTable(
                name: "Countries");

            migrationBuilder.DropTable(
                name: "SupplierCategories");

            // Employees is near the end because many employee, payroll-hour and project tables
            // above may point at it.
            migrationBuilder.DropTable(
                name: "Employees");

            // Profiles is dropped last, so every table that might still reference it has already
            // been removed.
            migrationBuilder.DropTable(
                name: "Profiles");
        }
    }
}
