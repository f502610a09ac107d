/*
 * Exercises the read-only employee, project and supplier reports over HTTP against rows this class
 * stores itself. Every test first awaits SeedAsync, which writes the whole data set once through a
 * fresh database context and caches the generated ids in a static record that all tests share.
 * Report fetches a URL, requires a success status and deserializes a JSON list, and each test then
 * picks out its own seeded rows by their upper-cased names. The project reports take a
 * loggedUserId query value, which decides which projects are visible, and Problem reads the 400
 * ProblemDetails bodies returned for a missing or unknown user.
 */
using System.Net;
using System.Net.Http.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs.Reports;

namespace Telnelor.Tests;

/// <summary>
/// Employee, project, supplier, salary and contract reports through HTTP. Reports only read, so the
/// rows they show (employees, projects with staff, documents, suppliers and expenses) are stored
/// first through the program's own context.
/// </summary>
[Collection("api")]
public class ReportTests(ApiFixture api)
{
    /// <summary>
    /// Id of the administrator user defined by the fixture; the project reports are called with it
    /// to get the unrestricted view.
    /// </summary>
    private const int Admin = ApiFixture.AdminUserId;
    /// <summary>
    /// Serializes calls to SeedAsync so that only one caller writes the data set while any others
    /// wait and then get the cached ids.
    /// </summary>
    private static readonly SemaphoreSlim SeedLock = new(1, 1);
    /// <summary>
    /// Cached seed result; it is static, so it lives for the whole test run and every test in this
    /// class reuses the same rows.
    /// </summary>
    private static Seeded? _seeded;

    /// <summary>
    /// Ids that tests need after seeding: the staff user for the visibility test and the two
    /// supplier categories for the category filter.
    /// </summary>
    private record Seeded(int StaffUserId, int CategoryA, int CategoryB);

    /// <summary>
    /// Each call returns a new context, so the seeding context is disposed independently of the one
    /// the API uses.
    /// </summary>
    private static TelnelorContext Context() => ApiFixture.NewContext();

    /// <summary>
    /// Builds an employee with every contact, extension and address field set to fixed values, so
    /// the report columns can be checked exactly; for example Relocation "Monterrey" is expected
    /// back as "MONTERREY" and the birth date as "1985-05-20".
    /// </summary>
    private static Employee NewEmployee(string name, EmployeeStatusEnum status, TelnelorUnit unit, TelnelorBusinessUnit bu,
        EmployeeJobTitle jobTitle, Country country) => new()
    {
        Name = name, FatherLastName = "Reporte", MotherLastName = "Uno", ShortName = name, Status = status,
        TelnelorContactInfo = new ContactInfo { CellPhone = "5511111111", Email = name.ToLower() + "@telnelor.mx" },
        EmployeeExtension = new EmployeeExtension
        {
            IdRH = "RH-" + name, TelnelorUnit = unit, BusinessUnit = bu, EmployeeJobTitle = jobTitle, CurrencyTypeId = 2,
            EntryDate = new DateTime(2023, 1, 9), DateOfBirth = new DateTime(1985, 5, 20), Sex = "H", Location = "CDMX",
            Relocation = "Monterrey", TemporalEmail = "tmp@example.com", SocialSecurityNumber = "12345678901",
            RFC = "REPO850520AB1", CURP = "REPO850520HDFRRN01", Nationality = "Mexicana", PlaceOfBirth = "CDMX",
            PersonalContactInfo = new ContactInfo { CellPhone = "5522222222", Email = "p@example.com" },
            Address = new Address { Street = "Insurgentes", State = "CDMX", Country = country },
        }
    };

    /// <summary>
    /// Builds a project whose fixed values reappear in the reports: HardCosts 1000 in the general
    /// report, street "Reforma", zip "06600" and the country abbreviation in the address report,
    /// and ClientContact in the contact report.
    /// </summary>
    private static Project NewProject(string name, Client client, Region region, TelnelorUnit unit, TelnelorBusinessUnit bu,
        ProjectType type, ProjectAssignment assignment, ProjectDelivery delivery, RealEstateType realEstate,
        PrincipalOrAdvisoryAgency agency, Country country, ProjectStatusEnum status) => new()
    {
        ProjectName = name, Client = client, Region = region, TelnelorUnit = unit, TelnelorBusinessUnit = bu, ProjectType = type,
        Assignment = assignment, ProjectDelivery = delivery, RealEstateType = realEstate, PrincipalOrAdvisoryAgency = agency,
        CurrencyTypeId = 2, EntityStatus = status, StartDate = new DateTime(2025, 1, 6), EstimatedEndDate = new DateTime(2027, 1, 6),
        DateAwarded = new DateTime(2024, 12, 2), SquareMeters = 500, HardCosts = 1000, SoftCosts = 200,
        ClientContact = new FullContactInfo { Name = "Ana Cliente", Email = "ANA@cliente.mx", CellPhone = "5533333333" },
        Location = new Address { Street = "Reforma", Ext = "222", City = "CDMX", State = "CDMX", ZipCode = "06600", Country = country },
    };

    /// <summary>
    /// Employees Rosa (active, two salaries a year apart) and Dora (deleted); a staff user of
    /// business unit "Norte" with a plain profile; projects "Torre Norte" (approved, with staff,
    /// a client and a supplier contract and an expense), "Torre Cancelada" (canceled, Norte) and
    /// "Torre Sur" (another unit); suppliers in two categories and one deleted.
    /// </summary>
    private static async Task<Seeded> SeedAsync()
    {
        // Taken before the cache check, so two concurrent first calls cannot both see a null cache
        // and seed twice.
        await SeedLock.WaitAsync();
        try
        {
            // Once seeding has succeeded, later calls return the same ids without touching the
            // database.
            if (_seeded != null) return _seeded;
            await using var db = Context();
            // Registers an entity with the context and hands it back, so one expression both
            // queues the row and keeps a reference for linking; nothing is written until
            // SaveChangesAsync below.
            T Add<T>(T entity) where T : class { db.Add(entity); return entity; }
            // Exchange rates exist once any currency has been updated; USD amounts convert at 1.
            Add(new CurrencyTypeHistory { Description = "Peso Mexicano", ShortDescription = "MXN", UsdExchange = 0.05m, MxnToUsdExchange = 0.05m, LastUpdate = new DateTime(2020, 1, 1), Action = "Alta", Status = GeneralStatusEnum.Active });
            var country = Add(new Country { Description = "México R", Abbrev = "MR", Status = GeneralStatusEnum.Active });
            var unit = Add(new TelnelorUnit { CommercialName = "Esquema R", ShortName = "ESR", SimpleViewName = "EsqR", Status = GeneralStatusEnum.Active });
            var norte = Add(new TelnelorBusinessUnit { Description = "Norte R", EmployeeAdminId = 1, LeaderId = 1, Status = GeneralStatusEnum.Active });
            var sur = Add(new TelnelorBusinessUnit { Description = "Sur R", EmployeeAdminId = 1, LeaderId = 1, Status = GeneralStatusEnum.Active });
            var jobTitle = Add(new EmployeeJobTitle { Description = "Analista R", Status = GeneralStatusEnum.Active });
            var staffProfile = Add(new Profile { Description = "Staff de reportes", ShortName = "ReportStaff" });

            // Active employee whose two salaries feed the salary report and whose staff assignment
            // appears in the project reports.
            var rosa = Add(NewEmployee("Rosa", EmployeeStatusEnum.Active, unit, norte, jobTitle, country));
            rosa.ProfileId = 1;
            // Salaries dated 13 months apart, so the newer one has both a previous record and a
            // record at least a year older to compare with.
            rosa.EmployeeExtension!.Salaries.Add(new EmployeeSalary { SalaryTelnelor = 1000, SalaryNorvatec = 900, Updated = new DateTime(2024, 1, 1) });
            rosa.EmployeeExtension.Salaries.Add(new EmployeeSalary { SalaryTelnelor = 1100, SalaryNorvatec = 1000, Updated = new DateTime(2025, 2, 1) });
            // Deleted employee; the list, detail and system-user reports are all expected to leave
            // it out.
            Add(NewEmployee("Dora", EmployeeStatusEnum.Deleted, unit, norte, jobTitle, country));
            // Third employee in the "Norte R" business unit; with the staff profile and a user
            // account it is the non-admin whose project visibility is tested.
            var pedro = Add(NewEmployee("Pedro", EmployeeStatusEnum.Active, unit, norte, jobTitle, country));
            pedro.Profile = staffProfile;
            var staffUser = Add(new User { Employee = pedro, Username = "pedro.reportes", Password = "x", Status = GeneralStatusEnum.Active });

            var client = Add(new Client { Name = "Cliente Reportes", Notes = "", Status = GeneralStatusEnum.Active });
            var business = Add(new ClientBusiness
            {
                Client = client, CommercialName = "Reportes SA", RFC = "REP010101AAA", Description = "", Notes = "",
                EntityStatus = ClientStatusEnum.Active, Address = new Address { Street = "Reforma", Country = country },
                ClientType = new ClientType { Description = "Privado R", Status = GeneralStatusEnum.Active },
                ClientIndustry = new ClientIndustry { Description = "Inmobiliaria R", Status = GeneralStatusEnum.Active },
            });
            // Catalog rows that NewProject requires; every seeded project shares them.
            var region = Add(new Region { Description = "Región R", ShortDescription = "RR", Status = GeneralStatusEnum.Active });
            var type = Add(new ProjectType { Description = "Oficinas R", Status = GeneralStatusEnum.Active });
            var assignment = Add(new ProjectAssignment { Description = "Directa R", Status = GeneralStatusEnum.Active });
            var delivery = Add(new ProjectDelivery { Description = "Entrega R", Status = GeneralStatusEnum.Active });
            var realEstate = Add(new RealEstateType { Description = "Industrial R", Status = GeneralStatusEnum.Active });
            var agency = Add(new PrincipalOrAdvisoryAgency { Description = "Agencia R", Status = GeneralStatusEnum.Active });
            var docType = Add(new LegalDocumentType { Description = "Contrato R", Status = GeneralStatusEnum.Active });
            var docStatus = Add(new LegalDocumentStatus { Description = "Firmado R", ReportDescription = "Firmado", Status = GeneralStatusEnum.Active });
            var expense = Add(new Expense { Description = "Supervisión R", GlobalExpense = new GlobalExpense { Description = "Honorarios R", Status = GeneralStatusEnum.Active }, Status = GeneralStatusEnum.Active });
            var categoryA = Add(new SupplierCategory { Description = "Obra R", Abbrev = "OR", Status = GeneralStatusEnum.Active });
            var categoryB = Add(new SupplierCategory { Description = "Diseño R", Abbrev = "DR", Status = GeneralStatusEnum.Active });
            // Local factory that adds each supplier to the context; the address, contact and legal
            // representative are filled, and callers can change them afterwards.
            Supplier NewSupplier(string name, SupplierCategory category, GeneralStatusEnum status) => Add(new Supplier
            {
                Name = name, BusinessName = name + " SA", RFC = "SUP010101AAA", InternalId = "INT-" + name, SupplierCategory = category,
                Status = status, Documents = SupplierDocumentsEnum.Yes, Repse = RepseStatusEnum.Si, Address = new Address { Street = "Calle", Ext = "1", City = "Guadalajara", State = "Jalisco", ZipCode = "44100", Country = country },
                Contact = new FullContactInfo { Name = "Contacto" }, LegalRepresentative = new FullContactInfo { Name = "Representante" },
            });
            var constructora = NewSupplier("Constructora R", categoryA, GeneralStatusEnum.Active);
            // All seven criteria scored 9, which is the source of the expected LastEvaluationScore
            // of 63 (7 × 9).
            constructora.Evaluations.Add(new SupplierEvaluation { ProjectName = "Previo", Location = "CDMX", ProjectClosedDate = DateTime.Today.AddMonths(-2), Availability = 9, Quality = 9, DeliverTime = 9, Price = 9, Flexibility = 9, PolicyCompliance = 9, FinancialEvaluation = 9 });
            NewSupplier("Diseñadora R", categoryB, GeneralStatusEnum.Active).Contact = null!; // the contact is optional
            // Deleted supplier in category A; it must not appear in the list, which leaves exactly
            // one supplier in that category.
            NewSupplier("Borrada R", categoryA, GeneralStatusEnum.Deleted);

            // The approved project that carries every child row: staff, a client document, an
            // expense and a supplier contract.
            var torre = Add(NewProject("Torre Norte", client, region, unit, norte, type, assignment, delivery, realEstate, agency, country, ProjectStatusEnum.Approved));
            // WorkingPct 50 is the value the employee report is expected to return for this
            // assignment.
            torre.StaffList.Add(new ProjectStaff { Employee = rosa, Position = ProjectPositionEnum.Director, ProjectWorkModality = WorkModalityEnum.Relocated, FromDate = new DateTime(2025, 1, 6), ToDate = new DateTime(2027, 1, 6), WorkingPct = 50, ClientCostPct = 40 });
            torre.ClientLegalDocuments.Add(new ProjectClientLegalDocument
            {
                Folio = "cc-001", DocumentAmount = 10000, CurrencyTypeId = 2, LegalDocumentType = docType, DocumentLegalStatus = docStatus,
                ClientBusiness = business, RegisterDate = new DateTime(2025, 1, 10), Status = GenericFlowStatusEnum.Approved,
            });
            // ClientCost 7500 is subtracted from the 10000 client document to give the expected
            // expense balance.
            torre.Expenses.Add(new ProjectExpense { Expense = expense, ClientCost = 7500, EstimatedSupplierPayment = 5000, RealSupplierPayment = 4000, CurrencyTypeId = 2, RegisterDate = new DateTime(2025, 1, 10) });
            torre.Suppliers.Add(new ProjectSupplier
            {
                Supplier = constructora, Service = "Obra civil",
                LegalDocuments =
                {
                    new ProjectSupplierLegalDocument
                    {
                        Folio = "sc-001", DocumentAmount = 4000, CurrencyTypeId = 2, LegalDocumentType = docType, LegalDocumentStatus = docStatus,
                        RegisterDate = new DateTime(2025, 1, 12), Status = GenericFlowStatusEnum.Approved,
                    }
                }
            });
            // Canceled project in the same business unit; the admin sees it, the staff user does
            // not.
            Add(NewProject("Torre Cancelada", client, region, unit, norte, type, assignment, delivery, realEstate, agency, country, ProjectStatusEnum.Canceled));
            // Approved project in the other business unit; only the admin should see it.
            Add(NewProject("Torre Sur", client, region, unit, sur, type, assignment, delivery, realEstate, agency, country, ProjectStatusEnum.Approved));
            // One save writes the whole graph, and EF Core fills in the foreign keys from the
            // navigation properties set above.
            await db.SaveChangesAsync();
            // Generated ids are only known after the save, so the cache is filled here and the
            // assignment's value is returned.
            return _seeded = new Seeded(staffUser.Id, categoryA.Id, categoryB.Id);
        }
        finally { SeedLock.Release(); }
    }

    /// <summary>
    /// Puts the response body in the assertion message, so a failed call shows the server's error
    /// text.
    /// </summary>
    private async Task<List<T>> Report<T>(string url)
    {
        var response = await api.Client.GetAsync(url);
        Assert.True(response.IsSuccessStatusCode, url + ": " + await response.Content.ReadAsStringAsync());
        // Deserializes the whole response as a list; a test that needs a single seeded row filters
        // it by name.
        return (await response.Content.ReadFromJsonAsync<List<T>>())!;
    }

    /// <summary>
    /// Rejected report calls are expected to answer 400 with a ProblemDetails body whose Title and
    /// Detail are compared.
    /// </summary>
    private static async Task<ProblemDetails> Problem(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    [Fact]
    public async Task Employee_reports_list_detail_salary_and_system_users()
    {
        await SeedAsync();

        var list = await Report<EmployeeListReportDto>("api/EmployeeListReport");
        // The reports return names in upper case, so seeded "Rosa" is looked up as "ROSA".
        var rosa = Assert.Single(list, e => e.Name == "ROSA");
        // Values come from the newest salary: 1100 and 1000, with a difference of 1100 − 1000 =
        // 100.
        Assert.Equal((1100m, 1000m, 100m), (rosa.SalaryTelnelor, rosa.SalaryNorvatec, rosa.SalaryDifference));
        Assert.Equal("ESQUEMA R", rosa.TelnelorUnit);
        Assert.DoesNotContain(list, e => e.Name == "DORA");

        var detail = await Report<EmployeeDetailReportDto>("api/EmployeeDetailReport");
        Assert.Equal("1985-05-20", Assert.Single(detail, e => e.Name == "ROSA").DateOfBirth);
        Assert.DoesNotContain(detail, e => e.Name == "DORA");

        // One row per salary, newest first, compared with the previous and the year-older record.
        var salaries = (await Report<EmployeeSalaryReportDto>("api/EmployeeSalaryReport")).Where(s => s.FullName == "ROSA REPORTE UNO").ToList();
        Assert.Equal(2, salaries.Count);
        // Both percentages are (1100 − 1000) / 1000 = 0.1, because the only older record is also
        // at least a year older.
        Assert.Equal((1100m, 0.1m, 0.1m), (salaries[0].SalaryTelnelor, salaries[0].PreviousSalaryTelnelorPct, salaries[0].LastYearSalaryTelnelorPct));
        // The oldest salary has nothing before it, so its percentage change is null rather than
        // zero.
        Assert.Null(salaries[1].PreviousSalaryTelnelorPct);

        var system = await Report<EmployeeSystemReportDto>("api/EmployeeSystemReport");
        // Only employees with a user account appear here, and the username keeps its original
        // lower case.
        Assert.Equal("pedro.reportes", Assert.Single(system, e => e.FullName == "PEDRO REPORTE UNO").Username);
        Assert.DoesNotContain(system, e => e.FullName.StartsWith("DORA"));
    }

    [Fact]
    public async Task Project_reports_show_the_project_its_staff_contracts_and_expenses()
    {
        await SeedAsync();
        // Admin view; every project report below gets the same query string.
        var q = $"?loggedUserId={Admin}";

        var general = Assert.Single(await Report<ProjectGeneralReportDto>("api/ProjectGeneralReport" + q), p => p.ProjectName == "TORRE NORTE");
        // The business unit is expected as its description in upper case, and HardCosts as the
        // seeded value.
        Assert.Equal(("CLIENTE REPORTES", "NORTE R", 1000m), (general.Client, general.BusinessUnit, general.HardCosts));

        var address = Assert.Single(await Report<ProjectAddressReportDto>("api/ProjectAddressReport" + q), p => p.ProjectName == "TORRE NORTE");
        Assert.Equal(("REFORMA", "06600", "MR"), (address.Street, address.ZipCode, address.Country));

        var contacts = (await Report<ProjectContactReportDto>("api/ProjectContactReport" + q)).Where(p => p.ProjectName == "TORRE NORTE").ToList();
        Assert.Equal(5, contacts.Count);
        Assert.Equal(("ANA CLIENTE", "ana@cliente.mx"), (contacts[0].ContactName, contacts[0].ContactEmail));

        var staff = Assert.Single(await Report<ProjectEmployeeReportDto>("api/ProjectEmployeeReport" + q), p => p.ProjectName == "TORRE NORTE");
        Assert.Equal(("ROSA REPORTE UNO", "MONTERREY", 50m), (staff.Employee, staff.Relocation, staff.WorkingPct));

        var clientContract = Assert.Single(await Report<ProjectClientContractReportDto>("api/ProjectClientContractReport" + q), p => p.ProjectName == "TORRE NORTE");
        // The folio "cc-001" is returned upper-cased, and Subtotal equals the document amount.
        Assert.Equal(("CC-001", "REPORTES SA", 10000m), (clientContract.Folio, clientContract.ClientBusinessName, clientContract.Subtotal));

        var supplierContract = Assert.Single(await Report<ProjectSupplierContractReportDto>("api/ProjectSupplierContractReport" + q), p => p.ProjectName == "TORRE NORTE");
        // Only the folio is upper-cased here; the supplier name keeps its stored casing.
        Assert.Equal(("SC-001", "Constructora R", 4000m), (supplierContract.Folio, supplierContract.SupplierName, supplierContract.Subtotal));

        // Balance = client documents (10,000) minus the client cost of every expense (7,500).
        var expense = Assert.Single(await Report<ProjectExpenseReportDto>("api/ProjectExpenseReport" + q), p => p.ProjectName == "TORRE NORTE");
        // The expense description is upper-cased, including the accented letter.
        Assert.Equal(("SUPERVISIÓN R", 7500m, 2500m), (expense.Expense, expense.ClientCost, expense.Balance));
    }

    [Fact]
    public async Task Other_users_see_their_business_unit_without_canceled_projects()
    {
        // The returned ids supply the staff user whose visibility is restricted.
        var seeded = await SeedAsync();

        // The admin list includes both the canceled project and the one from the other business
        // unit.
        var adminNames = (await Report<ProjectGeneralReportDto>($"api/ProjectGeneralReport?loggedUserId={Admin}")).Select(p => p.ProjectName).ToList();
        Assert.Contains("TORRE CANCELADA", adminNames);
        Assert.Contains("TORRE SUR", adminNames);

        // The staff user sees only approved projects of its own business unit, so of the three
        // seeded projects only "TORRE NORTE" remains.
        var staffNames = (await Report<ProjectAddressReportDto>($"api/ProjectAddressReport?loggedUserId={seeded.StaffUserId}")).Select(p => p.ProjectName).ToList();
        Assert.Contains("TORRE NORTE", staffNames);
        Assert.DoesNotContain("TORRE CANCELADA", staffNames);
        Assert.DoesNotContain("TORRE SUR", staffNames);
    }

    [Fact]
    public async Task Supplier_list_report_follows_the_category_filter()
    {
        var seeded = await SeedAsync();

        // categoryId=0 is expected to mean no category filter, so suppliers of both categories
        // come back, but the deleted one does not.
        var all = (await Report<SupplierReportDto>("api/SupplierListReport?categoryId=0")).Select(s => s.Name).ToList();
        Assert.Contains("CONSTRUCTORA R", all);
        Assert.Contains("DISEÑADORA R", all); // a supplier without a contact still lists
        Assert.DoesNotContain("BORRADA R", all);

        var categoryA = await Report<SupplierReportDto>($"api/SupplierListReport?categoryId={seeded.CategoryA}");
        // Single holds because the deleted supplier is the only other one in category A.
        var constructora = Assert.Single(categoryA);
        // LastEvaluationScore is a byte; 63 is the sum of the seven criteria at 9 each.
        Assert.Equal(("CONSTRUCTORA R", (byte)63), (constructora.Name, constructora.LastEvaluationScore));
    }

    [Fact]
    public async Task Project_reports_refuse_an_unknown_or_missing_user()
    {
        // No seeding is needed: the user check rejects the request before any project is read.
        var unknown = await Problem(await api.Client.GetAsync("api/ProjectSupplierContractReport?loggedUserId=9999"));
        Assert.Equal(("Error al consultar el reporte", "El usuario autenticado no es válido"), (unknown.Title, unknown.Detail));

        // An id of 0 is treated as missing rather than unknown, which gives a different message.
        var missing = await Problem(await api.Client.GetAsync("api/ProjectEmployeeReport?loggedUserId=0"));
        Assert.Equal("Debe especificar el identificador del usuario autenticado", missing.Detail);
    }
}
