/*
 * Drives the project HTTP endpoints end to end. It creates, lists, selects, updates and deletes
 * projects, their issues and their expense entries, and it moves projects through the register,
 * reject, exception and approve states. Every test first awaits SeedAsync. SeedAsync stores the
 * shared reference data once per process in a static record guarded by a semaphore, so later tests
 * reuse the same client, business, employee and catalog ids. CreateProject posts the request built
 * by NewProject and returns the new id. AddContract and AddContractAndExpense attach a client
 * contract, a payment plan and an expense estimate to a project. Problem asserts a 400 answer and
 * reads its ProblemDetails so tests can compare the message text.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs._Common;
using UseCasesDTOs.Client;
using UseCasesDTOs.ClientBusiness;
using UseCasesDTOs.ClientDocument;
using UseCasesDTOs.Employee;
using UseCasesDTOs.Issue;
using UseCasesDTOs.Project;
using UseCasesDTOs.ProjectClientLegalDocument;
using UseCasesDTOs.ProjectClientPayment;
using UseCasesDTOs.ProjectExpense;

namespace Telnelor.Tests;

/// <summary>
/// Projects, project issues and project expenses through HTTP. The client, its business, the staff
/// employee and the contracts go through their endpoints; the plain catalogs a project references
/// (region, types, business unit, expense concept) are stored first through the program's context.
/// </summary>
[Collection("api")]
public class ProjectTests(ApiFixture api)
{
    /// <summary>
    /// User id sent as loggedUserId on nearly every call; the refusal test sends 9999 instead to
    /// reach the unknown-user check.
    /// </summary>
    private const int Admin = ApiFixture.AdminUserId;
    /// <summary>
    /// One permit, so a second caller of SeedAsync waits until the first has stored the record;
    /// without it two concurrent seeds would insert the catalogs, client and employee twice.
    /// </summary>
    private static readonly SemaphoreSlim SeedLock = new(1, 1);
    /// <summary>
    /// Null until the first SeedAsync finishes, then shared by every test instance because it is
    /// static; it is read and written only while SeedLock is held.
    /// </summary>
    private static Catalogs? _catalogs;

    /// <summary>
    /// Ids of the seeded rows handed to every test; CurrencyTypeId is filled with the literal 1
    /// rather than with a seeded row.
    /// </summary>
    private record Catalogs(int ClientId, int ClientBusinessId, int RegionId, int ProjectTypeId, int AssignmentId, int CountryId,
        int CurrencyTypeId, int DeliveryId, int RealEstateTypeId, int AgencyId, int EmployeeId, int ExpenseId);

    /// <summary>
    /// Posts the body as JSON and asserts a success status, passing the response text as the
    /// failure message. It then reads the answer as a dictionary of JSON elements and returns the
    /// "Id" property as an int. The default dictionary comparer is case-sensitive, so an answer
    /// whose key is spelled differently throws KeyNotFoundException.
    /// </summary>
    private async Task<int> PostId(string url, object body)
    {
        var response = await api.Client.PostAsJsonAsync(url, body);
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return (await response.Content.ReadFromJsonAsync<Dictionary<string, JsonElement>>())!["Id"].GetInt32();
    }

    /// <summary>
    /// Each call opens a new context; the caller owns it and must dispose it, as SeedAsync does
    /// with await using.
    /// </summary>
    private static TelnelorContext Context() => ApiFixture.NewContext();

    /// <summary>
    /// The client, its approved business and a staff employee through their endpoints; the other
    /// catalogs (their own areas) are stored through the program's context.
    /// </summary>
    private async Task<Catalogs> SeedAsync()
    {
        // The lock is taken before the cache check, so a caller that waited here sees the record
        // the first caller stored and returns it.
        await SeedLock.WaitAsync();
        try
        {
            // This return happens inside try, so the finally block still releases the semaphore.
            if (_catalogs != null) return _catalogs;
            await using var db = Context();
            // Registers the entity with the context and returns the same instance, so its
            // generated Id can be read after SaveChangesAsync; before the save the keys are still
            // zero.
            T Add<T>(T entity) where T : class { db.Add(entity); return entity; }
            var region = Add(new Region { Description = "Norte", ShortDescription = "NTE", Status = GeneralStatusEnum.Active });
            var type = Add(new ProjectType { Description = "Oficinas", Status = GeneralStatusEnum.Active });
            var assignment = Add(new ProjectAssignment { Description = "Directa", Status = GeneralStatusEnum.Active });
            var country = Add(new Country { Description = "México P", Abbrev = "MP", Status = GeneralStatusEnum.Active });
            var delivery = Add(new ProjectDelivery { Description = "Design build", Status = GeneralStatusEnum.Active });
            var realEstate = Add(new RealEstateType { Description = "Industrial P", Status = GeneralStatusEnum.Active });
            var agency = Add(new PrincipalOrAdvisoryAgency { Description = "Principal P", Status = GeneralStatusEnum.Active });
            var unit = Add(new TelnelorUnit { CommercialName = "Terreno", ShortName = "TER", SimpleViewName = "Terreno", Status = GeneralStatusEnum.Active });
            var businessUnit = Add(new TelnelorBusinessUnit { Description = "Unidad PM", EmployeeAdminId = 1, LeaderId = 1, Status = GeneralStatusEnum.Active });
            var jobTitle = Add(new EmployeeJobTitle { Description = "Director P", Status = GeneralStatusEnum.Active });
            var global = Add(new GlobalExpense { Description = "Honorarios", Status = GeneralStatusEnum.Active });
            // The expense refers to its global expense by navigation, so the single save inserts
            // both and fills the foreign key.
            var expense = Add(new Expense { Description = "Supervisión", GlobalExpense = global, Status = GeneralStatusEnum.Active });
            // The save must come before the HTTP calls below: country.Id goes into the business
            // address and the employee, and the unit, business unit and job title ids go into the
            // employee.
            await db.SaveChangesAsync();

            // Client, business, document and employee go through the endpoints; only their
            // returned ids are kept.
            var clientId = await PostId($"api/ClientCreate?loggedUserId={Admin}", new ClientDto { Name = "Cliente de proyectos" });
            var businessId = await PostId($"api/ClientBusCreate?loggedUserId={Admin}", new ClientBusinessCreateData
            {
                ClientId = clientId, Name = "Proyectos SA", RFC = "PRO010101AAA", Description = "Oficinas",
                Address = new() { Street = "Reforma", Ext = "10", City = "CDMX", State = "CDMX", ZipCode = "06600", CountryId = country.Id }
            });
            // The document's id is discarded; the business gets a document before it is sent for
            // approval and approved, and AddContract later uses this business id.
            await PostId($"api/ClientDocumentCreate?loggedUserId={Admin}", new ClientDocumentCreateData
            {
                ClientBusinessId = businessId, DocumentTypeId = 1, FileName = "acta.pdf", FilePath = "docs/acta.pdf"
            });
            // Both PATCH calls send no content and only their success status is checked.
            Assert.True((await api.Client.PatchAsync($"api/ClientBusinessForApproval/{businessId}?loggedUserId={Admin}", null)).IsSuccessStatusCode);
            Assert.True((await api.Client.PatchAsync($"api/ClientBusinessApprove/{businessId}?loggedUserId={Admin}", null)).IsSuccessStatusCode);

            var employeeId = await PostId($"api/EmployeeCreate?loggedUserId={Admin}",
                ApiFixture.NewEmployee("Pablo", "Proyectos", unit.Id, businessUnit.Id, jobTitle.Id, 1, country.Id));
            // The assignment stores the record in the static cache and returns it in one step.
            return _catalogs = new Catalogs(clientId, businessId, region.Id, type.Id, assignment.Id, country.Id, 1,
                delivery.Id, realEstate.Id, agency.Id, employeeId, expense.Id);
        }
        finally { SeedLock.Release(); }
    }

    /// <summary>
    /// Builds a complete create request relative to today. The start is today minus 10 days and the
    /// estimated end is start plus 6 months, so the project is already running whenever the tests
    /// run. The one seeded employee fills the director, subdirector and PM leader roles.
    /// </summary>
    private static ProjectCreateData NewProject(Catalogs c, string name)
    {
        var start = DateTime.Today.AddDays(-10);
        // Same employee and dates for each role, with 100 percent working and client-cost shares;
        // only Position changes, as 1, 2 and 3.
        ProjectEmployeeEditableData Staff(byte position) => new()
        {
            EmployeeId = c.EmployeeId, ProjectWorkModalityId = 1, FromDate = start, ToDate = start.AddMonths(6),
            WorkingPct = 100, ClientCostPct = 100, Position = position
        };
        // The same contact instance is reused for the client, invoice-delivery and confidential
        // contacts.
        var contact = new FullContact { Name = "Ana Pérez", Email = "ana@cliente.mx", CellPhone = "5512345678" };
        // Director, SubDirector and PmLeader use collection-initializer syntax, which adds to the
        // lists the DTO already holds instead of assigning new ones; a null list there would throw
        // NullReferenceException.
        return new ProjectCreateData
        {
            ClientId = c.ClientId, ProjectName = name, RegionId = c.RegionId, ProjectTypeId = c.ProjectTypeId,
            AssignmentId = c.AssignmentId, ProjectProcurementType = (byte)ProjectProcurementTypeEnum.PM,
            StartDate = start, EstimatedEndDate = start.AddMonths(6), SquareMeters = 1200, ClientAcceptanceBy = "Correo",
            CurrencyTypeId = c.CurrencyTypeId, ProjectDeliveryId = c.DeliveryId, RealEstateTypeId = c.RealEstateTypeId,
            PrincipalOrAdvisoryAgencyId = c.AgencyId, DateAwarded = start,
            ClientContact = contact, InvoiceDeliveryContact = contact, ConfidentialContact = contact,
            Location = new Address { Street = "Reforma", Ext = "10", City = "CDMX", State = "Ciudad de México", CountryId = c.CountryId, ZipCode = "06600" },
            OperationalData = new ProjectOperationalDataDto { Phase = "Diseño" },
            Director = { Staff(1) }, SubDirector = { Staff(2) }, PmLeader = { Staff(3) }
        };
    }

    /// <summary>
    /// Requires exactly 200 rather than any success code, then returns the "Id" of the answer.
    /// </summary>
    private async Task<int> CreateProject(Catalogs c, string name)
    {
        var response = await api.Client.PostAsJsonAsync($"api/ProjectCreate?loggedUserId={Admin}", NewProject(c, name));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var body = await response.Content.ReadFromJsonAsync<Dictionary<string, JsonElement>>();
        return body!["Id"].GetInt32();
    }

    /// <summary>
    /// Asserts 400 before reading the body, so a wrong status fails here instead of as a
    /// deserialization error.
    /// </summary>
    private static async Task<ProblemDetails> Problem(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    [Fact]
    public async Task ProjectIsCreatedListedSelectedUpdatedAndDeleted()
    {
        var c = await SeedAsync();
        // Seed data is shared and projects pile up across tests, so every list check below looks
        // for this project's id, not for the list size.
        var id = await CreateProject(c, "Torre Reforma");

        var list = await api.Client.GetFromJsonAsync<List<ProjectAdvancedListItem>>($"api/ProjectAdvancedList/{Admin}");
        Assert.Contains(list!, p => p.Id == id);

        var selected = await api.Client.GetFromJsonAsync<ProjectSelectData>($"api/ProjectSelectById/{id}?loggedUserId={Admin}");
        // Upper-casing both sides makes the check independent of the casing the server stores the
        // name in.
        Assert.Equal("TORRE REFORMA", selected!.ProjectName.ToUpper());

        // Serializing the create request and reading it back as an update request copies every
        // property with a matching name. Id is set afterwards so the PUT targets the project just
        // created.
        var update = JsonSerializer.Deserialize<ProjectUpdateData>(JsonSerializer.Serialize(NewProject(c, "Torre Reforma II")))!;
        update.Id = id;
        var updated = await api.Client.PutAsJsonAsync($"api/ProjectUpdate?loggedUserId={Admin}", update);
        Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
        selected = await api.Client.GetFromJsonAsync<ProjectSelectData>($"api/ProjectSelectById/{id}?loggedUserId={Admin}");
        Assert.Equal("TORRE REFORMA II", selected!.ProjectName.ToUpper());

        var deleted = await api.Client.DeleteAsync($"api/ProjectDelete/{id}?loggedUserId={Admin}");
        // After the delete, the advanced list for the admin must no longer contain the id.
        Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
        list = await api.Client.GetFromJsonAsync<List<ProjectAdvancedListItem>>($"api/ProjectAdvancedList/{Admin}");
        Assert.DoesNotContain(list!, p => p.Id == id);
    }

    [Fact]
    public async Task ProjectIssueIsCreatedListedUpdatedSolvedAndDeleted()
    {
        var c = await SeedAsync();
        var projectId = await CreateProject(c, "Nave Querétaro");

        var created = await api.Client.PostAsJsonAsync($"api/ProjectIssueCreate?projectId={projectId}&loggedUserId={Admin}",
            new IssueCreateData { Description = "Falta contrato" });
        Assert.Equal(HttpStatusCode.OK, created.StatusCode);
        var issues = await api.Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/ProjectIssueAdvancedList?projectId={projectId}");
        // Single holds because the project was just created, so its issue list starts empty.
        var issue = Assert.Single(issues!);
        Assert.False(issue.Solved);

        // The update and solve responses are not checked; their effect is verified by reading the
        // issue back below.
        await api.Client.PutAsJsonAsync($"api/ProjectIssueUpdate?loggedUserId={Admin}", new IssueUpdateData { Id = issue.Id, Description = "Falta contrato firmado" });
        await api.Client.PatchAsync($"api/ProjectIssueSolve/{issue.Id}?loggedUserId={Admin}", null);
        var selected = await api.Client.GetFromJsonAsync<IssueAdvancedListItem>($"api/ProjectIssueById/{issue.Id}");
        Assert.Equal("Falta contrato firmado", selected!.Description);
        Assert.True(selected.Solved);

        var deleted = await api.Client.DeleteAsync($"api/ProjectIssueDelete/{issue.Id}?loggedUserId={Admin}");
        Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
        // The issue list is read again per project, so an empty list shows the delete removed the
        // only issue.
        issues = await api.Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/ProjectIssueAdvancedList?projectId={projectId}");
        Assert.Empty(issues!);
    }

    [Fact]
    public async Task ProjectExpenseIsCreatedListedSelectedUpdatedAndDeleted()
    {
        var c = await SeedAsync();
        var projectId = await CreateProject(c, "Planta Monterrey");
        // A client contract with its payment plan is added before the expense is created.
        await AddContract(c, projectId);
        var data = new ProjectExpenseUpdateData
        {
            ExpenseId = c.ExpenseId, CurrencyTypeId = c.CurrencyTypeId, EstimatedSupplierPayment = 300, ClientCost = 500,
            ExpenseTypeId = (byte)ExpenseTypeEnum.Estimated, RegisterDate = DateTime.Today, Notes = "Estimado"
        };

        // The same data object is later reused for the update, once ProjectExpenseId is set.
        var created = await api.Client.PostAsJsonAsync($"api/ProjectExpenseCreate?projectId={projectId}&loggedUserId={Admin}", data);
        Assert.True(created.IsSuccessStatusCode, await created.Content.ReadAsStringAsync());

        var list = await api.Client.GetFromJsonAsync<ProjectExpenseForListDto>($"api/ProjectExpenseAdvancedList/{projectId}");
        // List rows are keyed by the expense concept id, not the entry id. The estimate of 300
        // entered with currency type 1 is expected back unchanged as the MXN amount.
        Assert.Equal(300, list!.Expenses.Single(e => e.Id == c.ExpenseId).EstimatedSupplierPaymentMXN);
        var concept = await api.Client.GetFromJsonAsync<ProjectExpenseSelect>($"api/ProjectExpenseSelect?projectId={projectId}&expenseId={c.ExpenseId}");
        // The concept view and the detail list must each hold exactly one entry, and with the same
        // id.
        var entry = Assert.Single(concept!.ExpenseDetails);
        var details = await api.Client.GetFromJsonAsync<List<ProjectExpenseDetailAdvancedListItem>>($"api/ProjectExpenseDetailAdvancedList?projectId={projectId}&expenseId={c.ExpenseId}");
        Assert.Equal(entry.Id, Assert.Single(details!).Id);

        // Setting ProjectExpenseId turns the create payload into an update of that entry; the
        // estimate goes from 300 to 450.
        data.ProjectExpenseId = entry.Id;
        data.EstimatedSupplierPayment = 450;
        var updated = await api.Client.PutAsJsonAsync($"api/ProjectExpenseUpdate?loggedUserId={Admin}", data);
        Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
        var detail = await api.Client.GetFromJsonAsync<ProjectExpenseDetailSelect>($"api/ProjectExpenseDetailById/{entry.Id}");
        Assert.Equal(450, detail!.EstimatedSupplierPayment);

        // Deletion is by entry id, after which the detail list for the concept is empty.
        var deleted = await api.Client.DeleteAsync($"api/ProjectExpenseDelete?projectExpenseId={entry.Id}&loggedUserId={Admin}");
        Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
        details = await api.Client.GetFromJsonAsync<List<ProjectExpenseDetailAdvancedListItem>>($"api/ProjectExpenseDetailAdvancedList?projectId={projectId}&expenseId={c.ExpenseId}");
        Assert.Empty(details!);
    }

    /// <summary>
    /// Reads a project by id as the admin; the null-forgiving operator turns a null body into a
    /// NullReferenceException at the caller.
    /// </summary>
    private async Task<ProjectSelectData> Select(int id) =>
        (await api.Client.GetFromJsonAsync<ProjectSelectData>($"api/ProjectSelectById/{id}?loggedUserId={Admin}"))!;

    /// <summary>A client contract with its payment plan.</summary>
    private async Task AddContract(Catalogs c, int projectId)
    {
        // Contract of 1000 in currency type 1 with a 0.16 IVA rate, a six-month scope from today
        // and type and status ids of 1, tied to the seeded business.
        var contract = await api.Client.PostAsJsonAsync($"api/ProjectClientLegalDocumentCreate?loggedUserId={Admin}", new ProjectClientLegalDocumentCreateData
        {
            ProjectId = projectId, LegalDocumentTypeId = 1, LegalDocumentStatusId = 1, DocumentAmount = 1000, RegisterDate = DateTime.Today,
            ClientBusinessId = c.ClientBusinessId, CurrencyTypeId = 1, IVARate = 0.16m,
            ScopeStartDate = DateTime.Today, ScopeEndDate = DateTime.Today.AddMonths(6)
        });
        Assert.True(contract.IsSuccessStatusCode, await contract.Content.ReadAsStringAsync());
        // Single assumes this is the project's only contract; calling AddContract twice for one
        // project throws InvalidOperationException here.
        var contractId = (await api.Client.GetFromJsonAsync<List<ProjectClientLegalDocumentAdvancedListItem>>($"api/ProjectClientLegalDocAdvancedList/{projectId}"))!.Single().Id;
        // One payment whose subtotal of 1000 equals the contract amount; the exception test later
        // expects 1000 as the payment report's MXN subtotal.
        var payment = await api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={contractId}&loggedUserId={Admin}",
            new ProjectClientPaymentCreateData { Month = "Enero", Year = (short)DateTime.Today.Year, Concept = "Anticipo", SubTotal = 1000 });
        Assert.True(payment.IsSuccessStatusCode, await payment.Content.ReadAsStringAsync());
    }

    /// <summary>A client contract with its payment plan, and an expense estimate.</summary>
    private async Task AddContractAndExpense(Catalogs c, int projectId)
    {
        await AddContract(c, projectId);
        // Adds an estimate with client cost 800 on top of the contract, using the seeded expense
        // concept.
        var expense = await api.Client.PostAsJsonAsync($"api/ProjectExpenseCreate?projectId={projectId}&loggedUserId={Admin}", new ProjectExpenseUpdateData
        {
            ExpenseId = c.ExpenseId, CurrencyTypeId = 1, EstimatedSupplierPayment = 300, ClientCost = 800,
            ExpenseTypeId = (byte)ExpenseTypeEnum.Estimated, RegisterDate = DateTime.Today
        });
        Assert.True(expense.IsSuccessStatusCode, await expense.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task ProjectIsRegisteredRejectedRegisteredAgainApprovedAndUpdated()
    {
        var c = await SeedAsync();
        var projectId = await CreateProject(c, "Centro Logístico");

        // A draft project without client contracts cannot be registered nor approved.
        var register = await Problem(await api.Client.PatchAsync($"api/ProjectRegister/{projectId}?userId={Admin}", null));
        Assert.Equal("El proyecto no tiene registrado contrato con el cliente", register.Detail);
        // From draft, approval is refused by the status check, not by the contract check.
        var approve = await Problem(await api.Client.PatchAsync($"api/ProjectApprove/{projectId}?loggedUserId={Admin}", null));
        Assert.Equal("Operación inválida. El proyecto tiene un status que no permite la acción", approve.Detail);

        await AddContractAndExpense(c, projectId);
        // With contract and expense present, registering moves the project to pending approval.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectRegister/{projectId}?userId={Admin}", null)).StatusCode);
        Assert.Equal("Pendiente de aprobación", (await Select(projectId)).Status);

        // Rejecting needs an open review issue; the open issue then blocks a new registration.
        var reject = await Problem(await api.Client.PatchAsync($"api/ProjectReject/{projectId}?loggedUserId={Admin}", null));
        Assert.Equal("Debe especificar las observaciones antes de rechazar el alta de proyecto", reject.Detail);
        // The issue creation response is not checked; the successful reject on the next line
        // depends on it.
        await api.Client.PostAsJsonAsync($"api/ProjectIssueCreate?projectId={projectId}&loggedUserId={Admin}", new IssueCreateData { Description = "Falta anexo" });
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectReject/{projectId}?loggedUserId={Admin}", null)).StatusCode);
        Assert.Equal("Rechazado", (await Select(projectId)).Status);
        // The unresolved issue left by the rejection now blocks the next registration.
        register = await Problem(await api.Client.PatchAsync($"api/ProjectRegister/{projectId}?userId={Admin}", null));
        Assert.Equal("No se puede registrar el alta de un proyecto con observaciones de la revisión sin resolver", register.Detail);

        // Solving the one open issue allows registering again; approval then sets the reviewed
        // status.
        var issue = Assert.Single((await api.Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/ProjectIssueAdvancedList?projectId={projectId}"))!);
        await api.Client.PatchAsync($"api/ProjectIssueSolve/{issue.Id}?loggedUserId={Admin}", null);
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectRegister/{projectId}?userId={Admin}", null)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectApprove/{projectId}?loggedUserId={Admin}", null)).StatusCode);
        Assert.Equal("Revisado", (await Select(projectId)).Status);
        // Once approved, the project appears in the active list.
        Assert.Contains(await api.Client.GetFromJsonAsync<List<ProjectSimpleListItem>>("api/ProjectSimpleActiveList"), p => p.Id == projectId);

        // The approved project can still be edited.
        var update = JsonSerializer.Deserialize<ProjectUpdateData>(JsonSerializer.Serialize(NewProject(c, "Centro Logístico Norte")))!;
        update.Id = projectId;
        var updated = await api.Client.PutAsJsonAsync($"api/ProjectUpdate?loggedUserId={Admin}", update);
        // The update succeeds after approval, and the status read back is still the reviewed one.
        Assert.True(updated.IsSuccessStatusCode, await updated.Content.ReadAsStringAsync());
        var selected = await Select(projectId);
        Assert.Equal("CENTRO LOGÍSTICO NORTE", selected.ProjectName.ToUpper());
        Assert.Equal("Revisado", selected.Status);
    }

    [Fact]
    public async Task ProjectWithOpenIssuesGoesAsExceptionIsApprovedByNorvatecAndShowsInApprovedLists()
    {
        var c = await SeedAsync();
        var projectId = await CreateProject(c, "Hangar Mérida");
        await AddContractAndExpense(c, projectId);
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectRegister/{projectId}?userId={Admin}", null)).StatusCode);

        // While the project is pending normal approval, the second approval endpoint is refused by
        // the status check.
        var norvatec = await Problem(await api.Client.PatchAsync($"api/ProjectApproveByNorvatec/{projectId}?loggedUserId={Admin}", null));
        Assert.Equal("Operación no válida. El proyecto tiene un status que no permite la acción", norvatec.Detail);
        // Passing as an exception needs an open review issue first; the issue created next
        // satisfies it.
        var exception = await Problem(await api.Client.PatchAsync($"api/ProjectAsException/{projectId}?loggedUserId={Admin}", null));
        Assert.Equal("Debe especificar las observaciones de la revisión antes de pasar como excepción el alta de proyecto", exception.Detail);
        await api.Client.PostAsJsonAsync($"api/ProjectIssueCreate?projectId={projectId}&loggedUserId={Admin}", new IssueCreateData { Description = "Sin fianza" });
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectAsException/{projectId}?loggedUserId={Admin}", null)).StatusCode);
        Assert.Equal("Pendiente por excepción", (await Select(projectId)).Status);
        // The project in exception status is approved through the second endpoint and gets the
        // reviewed-with-exception status.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ProjectApproveByNorvatec/{projectId}?loggedUserId={Admin}", null)).StatusCode);
        Assert.Equal("Revisado, con excepción", (await Select(projectId)).Status);

        Assert.Contains(await api.Client.GetFromJsonAsync<List<ProjectSimpleListItem>>("api/ProjectSimpleApprovedList"), p => p.Id == projectId);
        Assert.Contains(await api.Client.GetFromJsonAsync<List<ProjectAdvancedListItem>>($"api/ProjectAdvancedListByClientBusiness?clientBusinessId={c.ClientBusinessId}"), p => p.Id == projectId);
        Assert.Contains(await api.Client.GetFromJsonAsync<List<ProjectByEmployeeAdvancedListItem>>($"api/ProjectAdvancedListByEmployee?employeeId={c.EmployeeId}"), p => p.Id == projectId);
        // supplierId=0 with isPm=true must still list this project.
        Assert.Contains(await api.Client.GetFromJsonAsync<List<ProjectBalanceSimpleListItem>>("api/ProjectBalanceSimpleList?supplierId=0&isPm=true"), p => p.Id == projectId);
        // A PM project has no suppliers, and only closed projects are recognised.
        Assert.Empty((await api.Client.GetFromJsonAsync<List<ProjectAdvancedListItem>>("api/ProjectAdvancedListBySupplier?supplierId=1"))!);
        // invoiceId=1 is a fixed value; the list is expected empty for it.
        Assert.Empty((await api.Client.GetFromJsonAsync<List<GenericCatalog>>($"api/ProjectForRecognizance?invoiceId=1&loggedUserId={Admin}"))!);

        var payments = await api.Client.GetFromJsonAsync<ReportClientPayment>($"api/ProjectClientPaymentReport/{projectId}");
        // 1000 comes from the single payment added by AddContract.
        Assert.Equal(1000, payments!.SubtotalMxn);
        var general = await api.Client.GetFromJsonAsync<ReportProjectGeneral>($"api/ProjectReportGeneral?projectId={projectId}");
        // The name is compared upper-cased against the business created in SeedAsync.
        Assert.Equal("PROYECTOS SA", general!.ClientBusinessName.ToUpper());
    }

    [Fact]
    public async Task ListsAndReportsAnswer()
    {
        var c = await SeedAsync();
        // The returned id is discarded; the checks below find the project by its name.
        await CreateProject(c, "Bodega Toluca");

        var states = await api.Client.GetFromJsonAsync<List<string>>("api/ProjectLocationStateList");
        // The location was stored as "Ciudad de México" and is expected back upper-cased in the
        // state list.
        Assert.Contains("CIUDAD DE MÉXICO", states!);
        var catalogs = await api.Client.GetFromJsonAsync<ProjectCatalogs>($"api/ProjectLoadCatalogs?loggedUserId={Admin}");
        Assert.NotNull(catalogs);
        var report = await api.Client.GetFromJsonAsync<List<ProjectOpReportDto>>($"api/ProjectOperationalReport?loggedUserId={Admin}");
        // The operational report is compared exactly, so its project names are expected
        // upper-cased.
        Assert.Contains(report!, r => r.ProjectName == "BODEGA TOLUCA");
        // Draft projects are neither active nor approved.
        var active = await api.Client.GetFromJsonAsync<List<ProjectSimpleListItem>>("api/ProjectSimpleActiveList");
        // Only this test creates this name, so its absence shows the draft project is not active.
        Assert.DoesNotContain(active!, p => p.Name == "BODEGA TOLUCA");
        // Only the status of the forecast call is checked, not its body.
        var forecast = await api.Client.GetAsync($"api/Forecast?year={DateTime.Today.Year}&loggedUserId={Admin}");
        Assert.Equal(HttpStatusCode.OK, forecast.StatusCode);
    }

    [Fact]
    public async Task UnknownUserAndEmptyDescriptionAreRefused()
    {
        var c = await SeedAsync();
        // A user id with no matching user is refused before any project is stored.
        var refused = await Problem(await api.Client.PostAsJsonAsync("api/ProjectCreate?loggedUserId=9999", NewProject(c, "Sin usuario")));
        Assert.Equal("El usuario registrado no existe", refused.Detail);

        var projectId = await CreateProject(c, "Parque Industrial");
        var invalid = await Problem(await api.Client.PostAsJsonAsync($"api/ProjectIssueCreate?projectId={projectId}&loggedUserId={Admin}",
            new IssueCreateData { Description = "" }));
        // Contains rather than Equal lets the detail carry more text than this message.
        Assert.Contains("Debe especificar la descripción de la observación", invalid.Detail);
    }
}
