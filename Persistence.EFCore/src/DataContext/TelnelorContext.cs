/*
 * Defines the EF Core session for the whole application, with one DbSet per table across catalogs,
 * clients, suppliers, human resources, projects, man-hours, users, invoices and mail. The table
 * mappings are not written here: they come from configuration classes found by reflection in this
 * assembly when the model is built. Two conventions are removed before that, so that nullability
 * follows only those configurations. The migrations SQL generator is swapped for a custom one. The
 * caller supplies the provider and connection through the options, as the design-time factory
 * does.
 */
using System.Reflection;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Mail;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using Microsoft.EntityFrameworkCore;

namespace Persistence.EFCore.DataContext;

/// <summary>
/// Each DbSet property gives its entity type a root in the model. Unless a configuration calls
/// ToTable, the property name becomes the table name, so renaming a property renames the table in
/// the next migration.
/// </summary>
public class TelnelorContext : DbContext
{
    /// <summary>
    /// Takes the non-generic options type, so options built with
    /// DbContextOptionsBuilder&lt;TelnelorContext&gt; fit here. Nothing else is set up, so the
    /// provider and connection string must already be in the options.
    /// </summary>
    public TelnelorContext(DbContextOptions options) : base(options)
    {
    }

    //Catalogs
    public DbSet<ClientAcceptanceBy> ClientAcceptanceBys { get; set; }
    public DbSet<GlobalExpense> GlobalExpenses { get; set; }
    public DbSet<Expense> Expenses { get; set; }
    public DbSet<IVARate> IvaRates { get; set; }
    public DbSet<LegalDocumentStatus> LegalDocumentStatuses { get; set; }
    public DbSet<LegalDocumentType> LegalDocumentTypes { get; set; }
    public DbSet<Profile> Profiles { get; set; }
    public DbSet<TelnelorUnit> TelnelorUnits { get; set; }
    public DbSet<ProjectAssignment> ProjectAssignments { get; set; }
    public DbSet<ClientDocumentType> ClientDocumentTypes { get; set; }
    public DbSet<ProjectType> ProjectTypes { get; set; }
    public DbSet<EmployeeJobTitle> EmployeeJobTitles { get; set; }
    public DbSet<EmployeeJobLevel> EmployeeJobLevels { get; set; }
    public DbSet<Country> Countries { get; set; }
    public DbSet<Region> Regions { get; set; }
    public DbSet<CurrencyType> CurrencyTypes { get; set; }
    /// <summary>
    /// The singular property name is also the default table name for CurrencyTypeHistory.
    /// </summary>
    public DbSet<CurrencyTypeHistory> CurrencyTypeHistory { get; set; }
    public DbSet<DeregisterType> DeregisterTypes { get; set; }
    public DbSet<EmployeeDocumentType> EmployeeDocumentTypes { get; set; }
    public DbSet<SupplierCategory> SupplierCategories { get; set; }
    public DbSet<SatPaymentType> SatPaymentTypes { get; set; }
    public DbSet<SatPaymentMethod> SatPaymentMethods { get; set; }
    public DbSet<SatCfdiUsage> SatCfdiUsages { get; set; }
    public DbSet<TelnelorIssuer> TelnelorIssuers { get; set; }
    public DbSet<ClientType> ClientTypes { get; set; }
    public DbSet<ClientIndustry> ClientIndustries { get; set; }
    public DbSet<ProjectDelivery> ProjectDeliveries { get; set; }
    public DbSet<RealEstateType> RealEstateTypes { get; set; }
    public DbSet<PrincipalOrAdvisoryAgency> PrincipalOrAdvisoryAgencies { get; set; }

    // General configuration
    public DbSet<GeneralConfiguration> GeneralConfigurations { get; set; }

    // Logs
    public DbSet<LogEvent> Logs { get; set; }
    public DbSet<NotificationMailTemplate> NotificationMailTemplates { get; set; }

    //Clients
    public DbSet<Client> Clients { get; set; }
    public DbSet<ClientBusiness> ClientBusinesses { get; set; }
    public DbSet<ClientBusinessIssue> ClientBusinessIssues { get; set; }
    public DbSet<ClientDocument> ClientDocuments { get; set; }
    public DbSet<ClientDocumentIssue> ClientDocumentIssues { get; set; }

    //Suppliers
    public DbSet<Supplier> Suppliers { get; set; }
    public DbSet<SupplierEvaluation> SupplierEvaluations { get; set; }

    //Human Resources
    public DbSet<Employee> Employees { get; set; }
    public DbSet<TelnelorBusinessUnit> TelnelorBusinessUnits { get; set; }
    public DbSet<EmployeeExtension> EmployeeExtensions { get; set; }
    public DbSet<DeregisteredEmployee> DeregisteredEmployees { get; set; }
    public DbSet<EmployeeDocument> EmployeeDocuments { get; set; }
    public DbSet<EmployeeSalary> EmployeeSalaries { get; set; }

    // Projects
    public DbSet<Project> Projects { get; set; }
    public DbSet<ProjectClientLegalDocument> ProjectClientLegalDocuments { get; set; }
    public DbSet<ProjectClientPayment> ProjectClientPayments { get; set; }
    public DbSet<ClientLegalDocumentFile> ClientLegalDocumentFiles { get; set; }
    public DbSet<ProjectExpense> ProjectExpenses { get; set; }
    public DbSet<ProjectSupplier> ProjectSuppliers { get; set; }
    public DbSet<ProjectSupplierLegalDocument> ProjectSupplierLegalDocuments { get; set; }
    public DbSet<ProjectSupplierPayment> ProjectSupplierPayments { get; set; }
    public DbSet<SupplierLegalDocumentFile> SupplierLegalDocumentFiles { get; set; }
    public DbSet<ProjectIssue> ProjectIssues { get; set; }

    // Man-Hours
    public DbSet<ManHoursPeriod> ManHoursPeriods { get; set; }
    public DbSet<ManHoursEmployee> ManHoursEmployees { get; set; }
    /// <summary>
    /// The ManHours entity is exposed as ManHoursDetails, and that name becomes its default table
    /// name.
    /// </summary>
    public DbSet<ManHours> ManHoursDetails { get; set; }
    public DbSet<ManHoursIssue> ManHoursIssues { get; set; }

    // Users
    public DbSet<User> Users { get; set; }
    public DbSet<UserNotification> UserNotifications { get; set; }
    public DbSet<Notification> Notifications { get; set; }
    public DbSet<UserPasswordResetToken> UserPasswordResetTokens { get; set; }

    // Client Invoice
    public DbSet<ClientInvoiceMaster> ClientInvoiceMasters { get; set; }
    public DbSet<ClientInvoiceDetail> ClientInvoiceDetails { get; set; }
    public DbSet<FinancialReportSection1> FinancialReportSection1Details { get; set; }
    public DbSet<FinancialReportSection2> FinancialReportSection2Details { get; set; }
    public DbSet<ClientInvoiceIssue> ClientInvoiceIssues { get; set; }
    public DbSet<ClientInvoiceCanceled> ClientInvoiceCancellations { get; set; }
    public DbSet<Recognizance> Recognizances { get; set; }
    public DbSet<RecognizanceCancellation> RecognizanceCancellations { get; set; }
    public DbSet<ClientInvoicePayment> ClientInvoicePayments { get; set; }
    
    // Supplier Invoice
    public DbSet<SupplierInvoice> SupplierInvoices { get; set; }
    public DbSet<SupplierInvoiceDetail> SupplierInvoiceDetails { get; set; }
    public DbSet<SupplierLegalDocument> SupplierLegalDocuments { get; set; }
    public DbSet<SupplierInvoiceIssue> SupplierInvoiceIssues { get; set; }


    // Mail
    public DbSet<Email> Emails { get; set; }

    /// <summary>
    /// Data steps of migrations without a target model take their column types from this model.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.ReplaceService<Microsoft.EntityFrameworkCore.Migrations.IMigrationsSqlGenerator, TelnelorMigrationsSqlGenerator>();

    /// <summary>
    /// The domain classes were written without nullable reference types: a plain string or
    /// navigation is optional unless a configuration says IsRequired, as the migrations record.
    /// </summary>
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // Without this removal, a non-nullable string property would become a required column.
        // Because the domain classes do not use nullable reference types, every plain string would
        // then turn NOT NULL.
        configurationBuilder.Conventions.Remove(typeof(Microsoft.EntityFrameworkCore.Metadata.Conventions.NonNullableReferencePropertyConvention));
        // Likewise keeps reference navigations from being inferred as required relationships, so a
        // foreign key stays nullable unless a configuration marks it required.
        configurationBuilder.Conventions.Remove(typeof(Microsoft.EntityFrameworkCore.Metadata.Conventions.NonNullableNavigationConvention));
    }

    /// <summary>
    /// EF Core builds and caches the model once per context type, so any change to this method or
    /// to the configurations takes effect only on a new process or a new migration.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Applies every non-abstract IEntityTypeConfiguration<T> in the assembly that holds this
        // context, provided it has a parameterless constructor. A configuration placed in another
        // assembly is skipped without any error, and its entity falls back to conventions alone.
        modelBuilder.ApplyConfigurationsFromAssembly(Assembly.GetExecutingAssembly());
    }
}
