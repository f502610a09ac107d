/*
 * Drives the project-documents HTTP endpoints end to end. Each test stores the rows it needs
 * through a fresh TelnelorContext, calls the API through the shared fixture's HttpClient, and
 * reads results back over HTTP or from the database. SeedAsync stores the shared catalog rows once
 * and caches their ids in a static Catalogs record, so every test can call it first. NewProject
 * then adds a new project for each test, so lists keyed by project or project supplier start
 * empty. Ok and Problem turn responses into assertions, and the Create helpers post a document and
 * return the last item of the list they read back.
 */
using System.Net;
using System.Net.Http.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs._Common;
using UseCasesDTOs.ProjectClientLegalDocument;
using UseCasesDTOs.ProjectClientPayment;
using UseCasesDTOs.ProjectSupplier;
using UseCasesDTOs.ProjectSupplierLegalDocument;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Telnelor.Tests;

/// <summary>
/// Client and supplier legal documents of a project, their files and payments, and the project's
/// suppliers, through HTTP. The project and the client business and supplier it names are stored
/// first through the program's own context (the project endpoints are another area's).
/// </summary>
[Collection("api")]
public class ProjectDocumentsTests(ApiFixture api)
{
    /// <summary>
    /// Passed as loggedUserId on every call except the one that checks an unknown user. SeedAsync
    /// also loads this user's employee for the business unit.
    /// </summary>
    private const int Admin = ApiFixture.AdminUserId;
    /// <summary>
    /// Currency type id used for projects, documents and invoices. The first client-document test
    /// shows the list reporting it as "USD".
    /// </summary>
    private const int Usd = 2;
    /// <summary>
    /// Lets only one caller at a time check and fill _catalogs, so the catalog rows are inserted
    /// once even if calls overlap.
    /// </summary>
    private static readonly SemaphoreSlim SeedLock = new(1, 1);
    /// <summary>
    /// Null until the first SeedAsync saves. After that, every call returns these ids without
    /// touching the database. The field is static, so it is shared by every test instance of this
    /// class.
    /// </summary>
    private static Catalogs? _catalogs;

    /// <summary>
    /// Ids of the seeded rows that projects, client documents and project suppliers point to.
    /// </summary>
    private record Catalogs(int ClientId, int RegionId, int ProjectTypeId, int AssignmentId, int DeliveryId,
        int RealEstateTypeId, int AgencyId, int UnitId, int BusinessUnitId, int ClientBusinessId, int SupplierId);

    /// <summary>
    /// Each call returns a new context, which callers dispose with using or await using. Each step
    /// therefore starts with an empty change tracker and sees what the API has committed.
    /// </summary>
    private static TelnelorContext Db() => ApiFixture.NewContext();

    /// <summary>
    /// Returns a new Address on each call, so the client business and the supplier each get their
    /// own instance.
    /// </summary>
    private static BELROREN.Domain.POCOEntities._OwnedEntities.Address Place() =>
        new() { Street = "Insurgentes", Ext = "100", City = "CDMX", State = "Ciudad de México", ZipCode = "06600" };

    /// <summary>
    /// Inserts the client, client business, supplier and project catalogs in one save and returns
    /// their ids. Later calls return the cached record.
    /// </summary>
    private static async Task<Catalogs> SeedAsync()
    {
        // The wait comes before the null check, so two callers can't both see null and seed twice.
        // The finally releases the lock even when seeding throws, so later tests are not blocked.
        await SeedLock.WaitAsync();
        try
        {
            if (_catalogs != null) return _catalogs;
            await using var db = Db();
            // SingleAsync throws if the admin user is missing. The null-forgiving operator assumes
            // the user has an Employee, which the business unit needs as both admin and leader.
            var employee = (await db.Set<User>().Include(u => u.Employee).SingleAsync(u => u.Id == Admin)).Employee!;
            // Registers the entity with the context and hands it back, so later entities can
            // reference it and its Id can be read after the save.
            T Add<T>(T entity) where T : class { db.Add(entity); return entity; }
            var client = Add(new Client { Name = "Cliente de contratos", Status = GeneralStatusEnum.Active });
            // The ClientType and ClientIndustry are new rows, inserted together with the business
            // in the same save.
            var business = Add(new ClientBusiness
            {
                Client = client, CommercialName = "Constructora Norte", RFC = "CNO010101AAA", EntityStatus = ClientStatusEnum.Active,
                ClientType = new ClientType { Description = "Privado", Status = GeneralStatusEnum.Active },
                ClientIndustry = new ClientIndustry { Description = "Inmobiliaria", Status = GeneralStatusEnum.Active },
                Description = "Contratista", Address = Place()
            });
            // The business's only document. The selection test expects exactly one entry in
            // ClientBusiness.Documents.
            Add(new ClientDocument
            {
                ClientBusiness = business, FileName = "acta.pdf", FilePath = "docs/acta.pdf", Description = "Acta",
                DocumentType = new ClientDocumentType { Description = "Acta constitutiva", Status = GeneralStatusEnum.Active }
            });
            var supplier = Add(new Supplier
            {
                Name = "Acabados del Centro", BusinessName = "Acabados del Centro SA", RFC = "ACE010101AAA", InternalId = "P-77", Address = Place(),
                SupplierCategory = new SupplierCategory { Description = "Obra", Abbrev = "OB", Status = GeneralStatusEnum.Active },
                Status = GeneralStatusEnum.Active
            });
            // Project catalog rows, each created active so a project can refer to them.
            var region = Add(new Region { Description = "Centro", ShortDescription = "CEN", Status = GeneralStatusEnum.Active });
            var type = Add(new ProjectType { Description = "Hospital", Status = GeneralStatusEnum.Active });
            var assignment = Add(new ProjectAssignment { Description = "Concurso", Status = GeneralStatusEnum.Active });
            var delivery = Add(new ProjectDelivery { Description = "Llave en mano", Status = GeneralStatusEnum.Active });
            var realEstate = Add(new RealEstateType { Description = "Salud", Status = GeneralStatusEnum.Active });
            var agency = Add(new PrincipalOrAdvisoryAgency { Description = "Asesor", Status = GeneralStatusEnum.Active });
            var unit = Add(new TelnelorUnit { CommercialName = "Obra", ShortName = "OBR", SimpleViewName = "Obra", Status = GeneralStatusEnum.Active });
            var businessUnit = Add(new TelnelorBusinessUnit { Description = "Unidad contratos", EmployeeAdmin = employee, Leader = employee, Status = GeneralStatusEnum.Active });
            // One save inserts the whole graph. The Ids read right after come from this save.
            await db.SaveChangesAsync();
            // The assignment happens inside the lock, so a waiting caller finds the cache filled
            // when it gets the semaphore.
            return _catalogs = new Catalogs(client.Id, region.Id, type.Id, assignment.Id, delivery.Id, realEstate.Id,
                agency.Id, unit.Id, businessUnit.Id, business.Id, supplier.Id);
        }
        finally { SeedLock.Release(); }
    }

    /// <summary>
    /// Inserts a project directly through the context and returns its new Id. It defaults to
    /// Approved; the rules test passes Closed to get a refusal.
    /// </summary>
    private static async Task<int> NewProject(ProjectStatusEnum status = ProjectStatusEnum.Approved)
    {
        var c = await SeedAsync();
        await using var db = Db();
        var project = new Project
        {
            ClientId = c.ClientId, ProjectName = $"Hospital {Guid.NewGuid():N}"[..20], RegionId = c.RegionId, ProjectTypeId = c.ProjectTypeId,
            AssignmentId = c.AssignmentId, CurrencyTypeId = Usd, ProjectDeliveryId = c.DeliveryId, RealEstateTypeId = c.RealEstateTypeId,
            PrincipalOrAdvisoryAgencyId = c.AgencyId, TelnelorUnitId = c.UnitId, TelnelorBusinessUnitId = c.BusinessUnitId,
            StartDate = new DateTime(2024, 1, 1), EstimatedEndDate = new DateTime(2025, 12, 31), EntityStatus = status
        };
        db.Add(project);
        await db.SaveChangesAsync();
        return project.Id;
    }

    private static async Task SetProjectStatus(int projectId, ProjectStatusEnum status)
    {
        await using var db = Db();
        var project = await db.Set<Project>().SingleAsync(p => p.Id == projectId);
        project.EntityStatus = status;
        await db.SaveChangesAsync();
    }

    /// <summary>
    /// Awaits the call and asserts a success status. The response body is the failure message, so a
    /// failing test shows the server's error text.
    /// </summary>
    private static async Task Ok(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Asserts a 400 status and reads the body as ProblemDetails. Tests then compare its Title or
    /// Detail with the exact Spanish message.
    /// </summary>
    private static async Task<ProblemDetails> Problem(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>
    /// Builds a valid client document request. The folio is padded and lower case so the list can
    /// show its normalised form. The scope ends after it starts, and the rules test makes them
    /// equal to trigger a refusal. The amount defaults to 1000, which payments must add up to
    /// before approval.
    /// </summary>
    private static ProjectClientLegalDocumentCreateData ClientDocument(Catalogs c, int projectId, decimal amount = 1000m) => new()
    {
        ProjectId = projectId, Folio = "  c-001 ", LegalDocumentTypeId = 1, LegalDocumentStatusId = 1, DocumentAmount = amount,
        RegisterDate = new DateTime(2024, 3, 5), ClientBusinessId = c.ClientBusinessId, CurrencyTypeId = Usd, IVARate = 0.16m,
        Notes = "Contrato marco", ScopeStartDate = new DateTime(2024, 3, 1), ScopeEndDate = new DateTime(2024, 12, 31), QPersons = "4"
    };

    /// <summary>
    /// Posts the document, reads the project's list and returns the last item, taken as the one
    /// just created. The refundability test picks its second document by IsRefundable instead.
    /// </summary>
    private async Task<ProjectClientLegalDocumentAdvancedListItem> CreateClientDocument(Catalogs c, int projectId, decimal amount = 1000m)
    {
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientLegalDocumentCreate?loggedUserId={Admin}", ClientDocument(c, projectId, amount)));
        var list = await api.Client.GetFromJsonAsync<List<ProjectClientLegalDocumentAdvancedListItem>>($"api/ProjectClientLegalDocAdvancedList/{projectId}");
        return list!.Last();
    }

    /// <summary>
    /// Month is a Spanish month name and Year is fixed at 2024. The payment list shows e.g. "Marzo"
    /// as "MAR. 2024" with period "202403".
    /// </summary>
    private static ProjectClientPaymentCreateData Payment(string month, decimal amount) => new()
    {
        Month = month, Year = 2024, Concept = "Anticipo", SubTotal = amount, Comments = "Primer pago"
    };

    [Fact]
    public async Task ClientLegalDocumentIsCreatedListedSelectedUpdatedAndDeleted()
    {
        var c = await SeedAsync();
        var projectId = await NewProject();

        var item = await CreateClientDocument(c, projectId);
        // The list returns the folio upper-cased. Trim lets the check ignore any padding kept from
        // "  c-001 ".
        Assert.Equal("C-001", item.Folio?.Trim());
        Assert.Equal(1000m, item.Subtotal);
        Assert.Equal("USD", item.CurrencyType);

        var selected = await api.Client.GetFromJsonAsync<ProjectClientLegalDocumentSelect>($"api/ProjectClientLegalDocById/{item.Id}");
        Assert.Equal(projectId, selected!.ProjectId);
        // The selected document carries its client business, with the name upper-cased and the one
        // document seeded for that business.
        Assert.Equal("CONSTRUCTORA NORTE", selected.ClientBusiness.Name);
        Assert.Single(selected.ClientBusiness.Documents);

        // Changes type, status, amount, notes, scope end and person count. Folio, amount, type and
        // notes are then checked through the select endpoint.
        var update = new ProjectClientLegalDocumentUpdateData
        {
            Id = item.Id, Folio = "C-002", LegalDocumentTypeId = 2, LegalDocumentStatusId = 2, DocumentAmount = 1500m,
            RegisterDate = new DateTime(2024, 3, 5), ClientBusinessId = c.ClientBusinessId, CurrencyTypeId = Usd, IVARate = 0.16m,
            Notes = "Contrato ampliado", ScopeStartDate = new DateTime(2024, 3, 1), ScopeEndDate = new DateTime(2025, 3, 1), QPersons = "6"
        };
        await Ok(api.Client.PutAsJsonAsync($"api/ProjectClientLegalDocumentUpdate?loggedUserId={Admin}", update));
        selected = await api.Client.GetFromJsonAsync<ProjectClientLegalDocumentSelect>($"api/ProjectClientLegalDocById/{item.Id}");
        Assert.Equal("C-002", selected!.Folio);
        Assert.Equal(1500m, selected.DocumentAmount);
        Assert.Equal(2, selected.LegalDocumentTypeId);
        Assert.Equal("Contrato ampliado", selected.Notes);

        // After the delete, the document no longer appears in its project's list.
        await Ok(api.Client.DeleteAsync($"api/ProjectClientLegalDocumentDelete/{item.Id}?loggedUserId={Admin}"));
        var list = await api.Client.GetFromJsonAsync<List<ProjectClientLegalDocumentAdvancedListItem>>($"api/ProjectClientLegalDocAdvancedList/{projectId}");
        Assert.DoesNotContain(list!, d => d.Id == item.Id);
    }

    [Fact]
    public async Task ClientLegalDocumentFilesAreAddedListedAndRemoved()
    {
        var c = await SeedAsync();
        var document = await CreateClientDocument(c, await NewProject());

        // The file is posted with the document id in the query string, not in the body.
        await Ok(api.Client.PostAsJsonAsync($"api/ClientLegalDocumentFileCreate?clientLegalDocumentId={document.Id}&loggedUserId={Admin}",
            new ClientLegalDocumentFileDto { FileName = "contrato.pdf", FilePath = "contratos/contrato.pdf", Comments = "Firmado" }));
        var files = await api.Client.GetFromJsonAsync<List<ClientLegalDocumentFileDto>>($"api/ClientLegalDocumentFileAdvancedList?clientLegalDocumentId={document.Id}");
        // Assert.Single both checks the count and returns the file, whose id the delete call uses.
        var file = Assert.Single(files!);
        Assert.Equal("contratos/contrato.pdf", file.FilePath);

        // Files are deleted by their own id. The list for the document is empty afterwards.
        await Ok(api.Client.DeleteAsync($"api/ClientLegalDocumentFileDelete?clientLegalDocumentFileId={file.Id}&loggedUserId={Admin}"));
        files = await api.Client.GetFromJsonAsync<List<ClientLegalDocumentFileDto>>($"api/ClientLegalDocumentFileAdvancedList?clientLegalDocumentId={document.Id}");
        Assert.Empty(files!);
    }

    [Fact]
    public async Task ClientPaymentsArePlannedListedSelectedUpdatedCanceledAndDeleted()
    {
        var c = await SeedAsync();
        var document = await CreateClientDocument(c, await NewProject());

        // Two payments, 400 and 600, which add up to the document's 1000.
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={document.Id}&loggedUserId={Admin}",
            Payment("Marzo", 400m)));
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={document.Id}&loggedUserId={Admin}",
            Payment("Abril", 600m)));
        var list = await api.Client.GetFromJsonAsync<ProjectClientPaymentAdvancedList>($"api/ProjectClientPaymentAdvancedList/{document.Id}");
        // Payments are listed in the order they were planned, each with an upper-cased abbreviated
        // month and a yyyyMM period.
        Assert.Equal(["MAR. 2024", "ABR. 2024"], list!.ClientPayments.Select(p => p.Month));
        Assert.Equal(["202403", "202404"], list.ClientPayments.Select(p => p.Period));
        // Nothing is left to plan: 1000 - 400 - 600 = 0, so the pending balance text contains
        // "$0".
        Assert.Contains("$0", list.PendingBalance);
        var march = list.ClientPayments[0];

        // Total is SubTotal plus the document's 0.16 IVA: 400 × 1.16 = 464, which is read back as
        // "$464.00".
        var selected = await api.Client.GetFromJsonAsync<ProjectClientPaymentSelect>($"api/ProjectClientPaymentById/{march.Id}");
        Assert.Equal(400m, selected!.SubTotal);
        // A payment with no invoice yet reports "SIN FACTURA".
        Assert.Equal("SIN FACTURA", selected.InvoiceStatus);
        // Amounts read in the program's culture, es-US.
        Assert.Equal("$464.00", selected.Total);

        // Moves the March payment to May, lowers it to 300 and changes concept and comments.
        await Ok(api.Client.PutAsJsonAsync($"api/ProjectClientPaymentUpdate?loggedUserId={Admin}",
            new ProjectClientPaymentUpdateData { Id = march.Id, Month = "Mayo", Year = 2024, Concept = "Estimación 1", SubTotal = 300m, Comments = "Ajuste" }));
        selected = await api.Client.GetFromJsonAsync<ProjectClientPaymentSelect>($"api/ProjectClientPaymentById/{march.Id}");
        // The select endpoint returns the full month name and the concept upper-cased, unlike the
        // abbreviated month in the list.
        Assert.Equal(("MAYO", 300m, "ESTIMACIÓN 1"), (selected!.Month, selected.SubTotal, selected.Concept));
        using (var db = ApiFixture.NewContext())
        {
            // Reads the audit log for this payment. Single throws if there is not exactly one
            // Created and one Updated entry; the test then checks that both have the same
            // RegisteredBy.
            var logs = await db.Logs.Where(l => l.EntityType == EntityTypeEnum.ClientPayment && l.EntityId == march.Id).ToListAsync();
            Assert.Equal(logs.Single(l => l.EventType == EventTypeEnum.Created).RegisteredBy, logs.Single(l => l.EventType == EventTypeEnum.Updated).RegisteredBy);
        }

        // Cancel is a PATCH with no body. The payment stays readable, with the canceled status.
        await Ok(api.Client.PatchAsync($"api/ProjectClientPaymentCancel/{march.Id}?loggedUserId={Admin}", null));
        selected = await api.Client.GetFromJsonAsync<ProjectClientPaymentSelect>($"api/ProjectClientPaymentById/{march.Id}");
        Assert.Equal((byte)PaymentStatusEnum.Canceled, selected!.StatusId);

        // Deleting the March payment leaves only April's 600 in the document's list.
        await Ok(api.Client.DeleteAsync($"api/ProjectClientPaymentDelete/{march.Id}?loggedUserId={Admin}"));
        list = await api.Client.GetFromJsonAsync<ProjectClientPaymentAdvancedList>($"api/ProjectClientPaymentAdvancedList/{document.Id}");
        Assert.Equal([600m], list!.ClientPayments.Select(p => p.SubTotal));
    }

    [Fact]
    public async Task ClientLegalDocumentGoesForApprovalAndIsApprovedOnlyWhenPaymentsMatch()
    {
        // Only 400 of the 1000 is planned, so sending the document for approval is refused.
        var c = await SeedAsync();
        var document = await CreateClientDocument(c, await NewProject());
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={document.Id}&loggedUserId={Admin}",
            Payment("Marzo", 400m)));

        var refused = await Problem(await api.Client.PatchAsync($"api/ProjectClientLegalDocumentForApproval/{document.Id}?loggedUserId={Admin}", null));
        Assert.Equal("El documento/contrato del cliente tiene discrepancias en la planificación de pagos", refused.Detail);

        // Adding 600 brings the plan to 1000. Sending for approval and then approving both
        // succeed, in that order.
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={document.Id}&loggedUserId={Admin}",
            Payment("Abril", 600m)));
        await Ok(api.Client.PatchAsync($"api/ProjectClientLegalDocumentForApproval/{document.Id}?loggedUserId={Admin}", null));
        await Ok(api.Client.PatchAsync($"api/ProjectClientLegalDocumentApprove/{document.Id}?loggedUserId={Admin}", null));
        var selected = await api.Client.GetFromJsonAsync<ProjectClientLegalDocumentSelect>($"api/ProjectClientLegalDocById/{document.Id}");
        Assert.Equal((byte)GenericFlowStatusEnum.Approved, selected!.StatusId);

        // An approved document cannot be deleted; the API answers with a 400.
        refused = await Problem(await api.Client.DeleteAsync($"api/ProjectClientLegalDocumentDelete/{document.Id}?loggedUserId={Admin}"));
        Assert.Equal("El documento legal ha sido aprobado, no puede ser eliminado", refused.Detail);
    }

    [Fact]
    public async Task ClientLegalDocumentIsRejectedOnlyWithAnOpenIssue()
    {
        // A single payment of 1000 matches the document, so the document can be sent for approval
        // before the rejection is tried.
        var c = await SeedAsync();
        var projectId = await NewProject();
        var document = await CreateClientDocument(c, projectId);
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={document.Id}&loggedUserId={Admin}",
            Payment("Marzo", 1000m)));
        await Ok(api.Client.PatchAsync($"api/ProjectClientLegalDocumentForApproval/{document.Id}?loggedUserId={Admin}", null));

        // With no issue recorded for the project, the rejection is refused.
        var refused = await Problem(await api.Client.PatchAsync($"api/ProjectClientLegalDocumentReject/{document.Id}?loggedUserId={Admin}", null));
        Assert.Equal("No ha definido observaciones de la revisión por la que está realizando el rechazo", refused.Detail);

        // A ProjectIssue row for the project is inserted directly. The context is disposed before
        // the next HTTP call, after the save.
        await using (var db = Db())
        {
            db.Add(new ProjectIssue { ProjectId = projectId, Description = "Falta firma", RegisteredBy = "Sys Admin" });
            await db.SaveChangesAsync();
        }
        await Ok(api.Client.PatchAsync($"api/ProjectClientLegalDocumentReject/{document.Id}?loggedUserId={Admin}", null));
        var list = await api.Client.GetFromJsonAsync<List<ProjectClientLegalDocumentAdvancedListItem>>($"api/ProjectClientLegalDocAdvancedList/{projectId}");
        // Single works because this project was created for the test and holds only this document.
        Assert.Equal((byte)GenericFlowStatusEnum.Rejected, list!.Single().StatusId);
    }

    [Fact]
    public async Task ClientDocumentRulesRefuseAClosedProjectAnUnknownUserAndABadScope()
    {
        var c = await SeedAsync();
        // A closed project refuses document creation. Only the start of the detail is checked,
        // since the rest names the state.
        var closed = await NewProject(ProjectStatusEnum.Closed);
        var refused = await Problem(await api.Client.PostAsJsonAsync($"api/ProjectClientLegalDocumentCreate?loggedUserId={Admin}", ClientDocument(c, closed)));
        Assert.Equal("Error al crear documento legal de cliente y pagos de cliente", refused.Title);
        Assert.StartsWith("El proyecto se encuentra en estado", refused.Detail);

        var projectId = await NewProject();
        // 999999 is used as a user id no user has; the API refuses it as an invalid logged user.
        refused = await Problem(await api.Client.PostAsJsonAsync("api/ProjectClientLegalDocumentCreate?loggedUserId=999999", ClientDocument(c, projectId)));
        Assert.Equal("El usuario autenticado no es válido", refused.Detail);

        // Scope end equal to start is refused. Contains is used because the detail may hold more
        // than this one message.
        var badScope = ClientDocument(c, projectId);
        badScope.ScopeEndDate = badScope.ScopeStartDate;
        refused = await Problem(await api.Client.PostAsJsonAsync($"api/ProjectClientLegalDocumentCreate?loggedUserId={Admin}", badScope));
        Assert.Contains("La fecha fin del alcance debe ser mayor que la de inicio", refused.Detail);
    }

    [Fact]
    public async Task ProjectSupplierIsAddedWithItsDocumentsListedSelectedUpdatedAndRemoved()
    {
        var c = await SeedAsync();
        var projectId = await NewProject();
        // Creates the project supplier together with a document and its single 500 payment, which
        // matches the document amount of 500.
        var create = new ProjectSupplierCreateData
        {
            ProjectId = projectId, SupplierId = c.SupplierId, Service = "Acabados", PaymentDays = 30,
            LegalDocuments =
            [
                new ProjectSupplierLegalDocumentCreateData
                {
                    Folio = "P-001", LegalDocumentTypeId = 1, LegalDocumentStatusId = 1, DocumentAmount = 500m, CurrencyTypeId = Usd,
                    IVARate = 0.16m, RegisterDate = new DateTime(2024, 3, 5), Notes = "Orden inicial", DeliveryTypeId = 1,
                    SupplierPayments = [new ProjectSupplierPaymentCreateData { Month = "Marzo", Year = 2024, Concept = "Anticipo", SubTotal = 500m, Comments = "-" }]
                }
            ]
        };
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectSupplierCreate?loggedUserId={Admin}", create));
        var item = Assert.Single((await api.Client.GetFromJsonAsync<List<ProjectSupplierAdvancedListItem>>($"api/ProjectSupplierAdvancedList/{projectId}"))!);
        // The list upper-cases supplier name and service and reports the subtotal in USD as 500.
        Assert.Equal(("ACABADOS DEL CENTRO", "ACABADOS", 500m), (item.Supplier, item.Service, item.SubTotalUsd));

        var selected = await api.Client.GetFromJsonAsync<ProjectSupplierSelect>($"api/ProjectSupplierById/{item.Id}");
        // Selecting the project supplier includes its legal documents, here the one created with
        // it.
        Assert.Equal("P-001", Assert.Single(selected!.LegalDocuments).Folio);

        // Changes service and payment days. PaymentDays is read back as a short.
        await Ok(api.Client.PutAsJsonAsync($"api/ProjectSupplierUpdate?loggedUserId={Admin}",
            new ProjectSupplierUpdateData { Id = item.Id, SupplierId = c.SupplierId, Service = "Pintura", PaymentDays = 45 }));
        selected = await api.Client.GetFromJsonAsync<ProjectSupplierSelect>($"api/ProjectSupplierById/{item.Id}");
        Assert.Equal(("PINTURA", (short)45), (selected!.Service, selected.PaymentDays));

        // Removing the project supplier empties the project's supplier list.
        await Ok(api.Client.DeleteAsync($"api/ProjectSupplierDelete/{item.Id}?loggedUserId={Admin}"));
        Assert.Empty((await api.Client.GetFromJsonAsync<List<ProjectSupplierAdvancedListItem>>($"api/ProjectSupplierAdvancedList/{projectId}"))!);
    }

    /// <summary>
    /// Adds a new project and links the seeded supplier to it with no documents. Single is safe
    /// because the project is new.
    /// </summary>
    private async Task<(int ProjectId, int ProjectSupplierId)> NewProjectSupplier(Catalogs c)
    {
        var projectId = await NewProject();
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectSupplierCreate?loggedUserId={Admin}",
            new ProjectSupplierCreateData { ProjectId = projectId, SupplierId = c.SupplierId, Service = "Instalaciones", PaymentDays = 15 }));
        var list = await api.Client.GetFromJsonAsync<List<ProjectSupplierAdvancedListItem>>($"api/ProjectSupplierAdvancedList/{projectId}");
        return (projectId, list!.Single().Id);
    }

    /// <summary>
    /// Each amount becomes one payment. The first goes to "Marzo" and every later one to "Abril".
    /// DocumentAmount is fixed at 1000, so (1000) and (600, 400) balance while (600) does not.
    /// </summary>
    private async Task<ProjectSupplierLegalDocumentAdvancedListItem> CreateSupplierDocument(int projectSupplierId, params decimal[] payments)
    {
        var create = new ProjectSupplierLegalDocumentCreateData
        {
            ProjectSupplierId = projectSupplierId, Folio = "S-001", LegalDocumentTypeId = 2, LegalDocumentStatusId = 1,
            DocumentAmount = 1000m, CurrencyTypeId = Usd, IVARate = 0.16m, RegisterDate = new DateTime(2024, 3, 5), Notes = "Orden", DeliveryTypeId = 2,
            EstimatedStartDate = new DateTime(2024, 3, 1), EstimatedEndDate = new DateTime(2024, 9, 1),
            SupplierPayments = payments.Select((amount, i) => new ProjectSupplierPaymentCreateData
            {
                Month = i == 0 ? "Marzo" : "Abril", Year = 2024, Concept = $"Pago {i + 1}", SubTotal = amount, Comments = "-"
            }).ToList()
        };
        // Posts the document, then returns the last item of the project supplier's document list,
        // taken as the new one.
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectSupplierLegalDocumentCreate?loggedUserId={Admin}", create));
        var list = await api.Client.GetFromJsonAsync<List<ProjectSupplierLegalDocumentAdvancedListItem>>($"api/ProjectSupplierLegalDocumentAdvancedList/{projectSupplierId}");
        return list!.Last();
    }

    [Fact]
    public async Task SupplierLegalDocumentIsCreatedListedSelectedUpdatedAndDeleted()
    {
        var c = await SeedAsync();
        var (_, projectSupplierId) = await NewProjectSupplier(c);

        // One payment of 1000, so the document is balanced.
        var item = await CreateSupplierDocument(projectSupplierId, 1000m);
        Assert.Equal(("S-001", 1000m), (item.Folio, item.Subtotal));

        var selected = await api.Client.GetFromJsonAsync<ProjectSupplierLegalDocumentSelect>($"api/ProjectSupplierLegalDocById/{item.Id}");
        // The select response nests the payments in a SupplierPayments object that holds a
        // SupplierPayments list.
        Assert.Equal(1000m, Assert.Single(selected!.SupplierPayments.SupplierPayments).SubTotal);

        // The update carries no payments. It changes folio, type, status, IVA rate, notes and
        // delivery type.
        var update = new ProjectSupplierLegalDocumentUpdateData
        {
            Id = item.Id, Folio = "S-002", LegalDocumentTypeId = 1, LegalDocumentStatusId = 2, DocumentAmount = 1000m,
            CurrencyTypeId = Usd, IVARate = 0.08m, Notes = "Orden revisada", RegisterDate = new DateTime(2024, 3, 5), DeliveryTypeId = 3
        };
        await Ok(api.Client.PutAsJsonAsync($"api/ProjectSupplierLegalDocumentUpdate?loggedUserId={Admin}", update));
        selected = await api.Client.GetFromJsonAsync<ProjectSupplierLegalDocumentSelect>($"api/ProjectSupplierLegalDocById/{item.Id}");
        Assert.Equal(("S-002", 0.08m, "Orden revisada"), (selected!.Folio, selected.IVARate, selected.Notes));

        // After the delete, the project supplier's document list is empty.
        await Ok(api.Client.DeleteAsync($"api/ProjectSupplierLegalDocumentDelete/{item.Id}?loggedUserId={Admin}"));
        var list = await api.Client.GetFromJsonAsync<List<ProjectSupplierLegalDocumentAdvancedListItem>>($"api/ProjectSupplierLegalDocumentAdvancedList/{projectSupplierId}");
        Assert.Empty(list!);
    }

    [Fact]
    public async Task SupplierLegalDocumentGoesForApprovalIsRejectedAndApproved()
    {
        var c = await SeedAsync();
        var (projectId, projectSupplierId) = await NewProjectSupplier(c);
        // 600 + 400 = 1000, so the plan matches the document amount.
        var document = await CreateSupplierDocument(projectSupplierId, 600m, 400m);

        // Sent for approval first. The rejection is then refused while the project has no issue.
        await Ok(api.Client.PatchAsync($"api/ProjectSupplierLegalDocumentForApproval/{document.Id}?loggedUserId={Admin}", null));
        var refused = await Problem(await api.Client.PatchAsync($"api/ProjectSupplierLegalDocumentReject/{document.Id}?loggedUserId={Admin}", null));
        Assert.Equal("No ha definido observaciones de la revisión por la que está realizando el rechazo", refused.Detail);
        // The issue is inserted through the context before the second rejection.
        await using (var db = Db())
        {
            db.Add(new ProjectIssue { ProjectId = projectId, Description = "Falta fianza", RegisteredBy = "Sys Admin" });
            await db.SaveChangesAsync();
        }
        await Ok(api.Client.PatchAsync($"api/ProjectSupplierLegalDocumentReject/{document.Id}?loggedUserId={Admin}", null));
        var selected = await api.Client.GetFromJsonAsync<ProjectSupplierLegalDocumentSelect>($"api/ProjectSupplierLegalDocById/{document.Id}");
        Assert.Equal((byte)GenericFlowStatusEnum.Rejected, selected!.StatusId);

        // After the rejection, the approve call succeeds and sets the status to Approved.
        await Ok(api.Client.PatchAsync($"api/ProjectSupplierLegalDocumentApprove/{document.Id}?loggedUserId={Admin}", null));
        selected = await api.Client.GetFromJsonAsync<ProjectSupplierLegalDocumentSelect>($"api/ProjectSupplierLegalDocById/{document.Id}");
        Assert.Equal((byte)GenericFlowStatusEnum.Approved, selected!.StatusId);

        // As for client documents, an approved supplier document cannot be deleted.
        refused = await Problem(await api.Client.DeleteAsync($"api/ProjectSupplierLegalDocumentDelete/{document.Id}?loggedUserId={Admin}"));
        Assert.Equal("El documento legal ha sido aprobado, no puede ser eliminado", refused.Detail);
    }

    [Fact]
    public async Task SupplierLegalDocumentWithUnbalancedPaymentsIsNotApproved()
    {
        var c = await SeedAsync();
        var (_, projectSupplierId) = await NewProjectSupplier(c);
        // A single 600 payment against 1000 leaves a gap, so approval is refused without first
        // sending the document for approval.
        var document = await CreateSupplierDocument(projectSupplierId, 600m);

        var refused = await Problem(await api.Client.PatchAsync($"api/ProjectSupplierLegalDocumentApprove/{document.Id}?loggedUserId={Admin}", null));
        Assert.Equal("Error al aprobar el documento/contrato del proveedor", refused.Title);
        Assert.Equal("El documento/contrato del proveedor tiene discrepancias en la planificación de pagos", refused.Detail);
    }

    [Fact]
    public async Task SupplierLegalDocumentFilesAreAddedListedAndRemoved()
    {
        var c = await SeedAsync();
        var (_, projectSupplierId) = await NewProjectSupplier(c);
        var document = await CreateSupplierDocument(projectSupplierId, 1000m);

        // Files are created with the supplier document id in the query string, then listed and
        // deleted by file id.
        await Ok(api.Client.PostAsJsonAsync($"api/SupplierLegalDocumentFileCreate?supplierLegalDocumentId={document.Id}&loggedUserId={Admin}",
            new SupplierLegalDocumentFileDto { FileName = "orden.pdf", FilePath = "ordenes/orden.pdf", Comments = "Escaneada" }));
        var file = Assert.Single((await api.Client.GetFromJsonAsync<List<SupplierLegalDocumentFileDto>>($"api/SupplierLegalDocumentFileAdvancedList?supplierLegalDocumentId={document.Id}"))!);
        Assert.Equal("orden.pdf", file.FileName);

        await Ok(api.Client.DeleteAsync($"api/SupplierLegalDocumentFileDelete?supplierLegalDocumentFileId={file.Id}&loggedUserId={Admin}"));
        Assert.Empty((await api.Client.GetFromJsonAsync<List<SupplierLegalDocumentFileDto>>($"api/SupplierLegalDocumentFileAdvancedList?supplierLegalDocumentId={document.Id}"))!);
    }

    [Fact]
    public async Task SupplierPaymentsArePlannedListedSelectedUpdatedCanceledAndDeleted()
    {
        var c = await SeedAsync();
        var (projectId, projectSupplierId) = await NewProjectSupplier(c);
        // The document starts with a 1000 March payment. Adding 250 in June plans 1250 against
        // 1000, so the pending balance reports that the contract amount was exceeded.
        var document = await CreateSupplierDocument(projectSupplierId, 1000m);

        await Ok(api.Client.PostAsJsonAsync($"api/ProjectSupplierPaymentCreate?supplierLegalDocumentId={document.Id}&loggedUserId={Admin}",
            new ProjectSupplierPaymentCreateData { Month = "Junio", Year = 2024, Concept = "Finiquito", SubTotal = 250m, Comments = "-" }));
        var list = await api.Client.GetFromJsonAsync<ProjectSupplierPaymentAdvancedList>($"api/ProjectSupplierPaymentAdvancedList/{document.Id}");
        Assert.Equal(["MAR. 2024", "JUN. 2024"], list!.SupplierPayments.Select(p => p.Month));
        Assert.Contains("Ha excedido el monto del contrato", list.PendingBalance);
        // Index 1 is June, because the list keeps March first.
        var june = list.SupplierPayments[1];

        // Filtered by this project, the seeded supplier and period 202406, only the June payment
        // is offered.
        var simple = await api.Client.GetFromJsonAsync<List<ProjectSupplierPaymentSimpleListItem>>(
            $"api/ProjectSupplierPaymentSimpleList?projectId={projectId}&supplierId={c.SupplierId}&period=202406&invoiceId=0&invoiceDetailId=0");
        Assert.Equal([june.Id], simple!.Select(p => p.Id));

        // Moves the payment to July and lowers it to 200. It still has no invoice.
        await Ok(api.Client.PutAsJsonAsync($"api/ProjectSupplierPaymentUpdate?loggedUserId={Admin}",
            new ProjectSupplierPaymentUpdateData { Id = june.Id, Month = "Julio", Year = 2024, Concept = "Finiquito", SubTotal = 200m, Comments = "-" }));
        var selected = await api.Client.GetFromJsonAsync<ProjectSupplierPaymentSelect>($"api/ProjectSupplierPaymentById/{june.Id}");
        Assert.Equal(("JULIO", 200m, "SIN FACTURA"), (selected!.Month, selected.SubTotal, selected.InvoiceStatus));

        await Ok(api.Client.PatchAsync($"api/ProjectSupplierPaymentCancel/{june.Id}?loggedUserId={Admin}", null));
        selected = await api.Client.GetFromJsonAsync<ProjectSupplierPaymentSelect>($"api/ProjectSupplierPaymentById/{june.Id}");
        Assert.Equal((byte)PaymentStatusEnum.Canceled, selected!.StatusId);
        // Once canceled, the payment is not offered even for its new period 202407.
        simple = await api.Client.GetFromJsonAsync<List<ProjectSupplierPaymentSimpleListItem>>(
            $"api/ProjectSupplierPaymentSimpleList?projectId={projectId}&supplierId={c.SupplierId}&period=202407&invoiceId=0&invoiceDetailId=0");
        Assert.DoesNotContain(simple!, p => p.Id == june.Id);

        // Deleting the June payment leaves only the March payment created with the document.
        await Ok(api.Client.DeleteAsync($"api/ProjectSupplierPaymentDelete/{june.Id}?loggedUserId={Admin}"));
        list = await api.Client.GetFromJsonAsync<ProjectSupplierPaymentAdvancedList>($"api/ProjectSupplierPaymentAdvancedList/{document.Id}");
        Assert.Single(list!.SupplierPayments);
    }

    [Fact]
    public async Task SupplierPaymentOnARequestInApprovalIsNotDeleted()
    {
        var c = await SeedAsync();
        var (projectId, projectSupplierId) = await NewProjectSupplier(c);
        var document = await CreateSupplierDocument(projectSupplierId, 1000m);
        // The only payment is the one created with the document, 1000 in March.
        var paymentId = (await api.Client.GetFromJsonAsync<ProjectSupplierPaymentAdvancedList>($"api/ProjectSupplierPaymentAdvancedList/{document.Id}"))!.SupplierPayments.Single().Id;
        using (var db = Db())
        {
            // Inserts a pending supplier invoice request whose detail points at that payment. This
            // link is what blocks the delete.
            var request = new SupplierInvoice
            {
                SupplierId = c.SupplierId, SupplierName = "-", SupplierRfc = "-", IvaRate = 0.16m, CurrencyTypeId = Usd, RequestedByEmployeeId = 1,
                Comments = "-", Period = "202403", Status = SupplierInvoiceStatusEnum.Pending,
                SupplierLegalAddress = new BELROREN.Domain.POCOEntities._OwnedEntities.Address { Street = "Calle", Ext = "1", City = "Ciudad", State = "Estado", ZipCode = "01000", CountryId = 1 }
            };
            request.Details.Add(new SupplierInvoiceDetail
            {
                Description = "Pago 1", ProjectId = projectId, SupplierPaymentId = paymentId, Amount = 1000m, ContractFile = "-",
                ExpenseId = (await db.Set<Expense>().FirstAsync()).Id
            });
            db.Add(request);
            await db.SaveChangesAsync();
        }

        // The delete is refused because the payment is linked to an invoice request.
        var refused = await Problem(await api.Client.DeleteAsync($"api/ProjectSupplierPaymentDelete/{paymentId}?loggedUserId={Admin}"));
        Assert.Equal("El pago está vinvulado a una factura o solicitud de factura, no puede ser eliminado", refused.Detail);
    }

    [Fact]
    public async Task ClientPaymentSimpleListsOfferTheInvoicePeriodsFreePaymentsByRefundability()
    {
        var c = await SeedAsync();
        var projectId = await NewProject();
        // Two documents on one project, the second marked refundable. Its id is found by the "SI"
        // flag instead of by list order.
        var plain = await CreateClientDocument(c, projectId);
        var refundable = ClientDocument(c, projectId);
        refundable.IsRefundable = true;
        await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientLegalDocumentCreate?loggedUserId={Admin}", refundable));
        var refundableId = (await api.Client.GetFromJsonAsync<List<ProjectClientLegalDocumentAdvancedListItem>>($"api/ProjectClientLegalDocAdvancedList/{projectId}"))!
            .Single(d => d.IsRefundable == "SI").Id;
        // Three payments of 100: March and April on the plain document, and March on the
        // refundable one.
        foreach (var (documentId, month) in new[] { (plain.Id, "Marzo"), (plain.Id, "Abril"), (refundableId, "Marzo") })
            await Ok(api.Client.PostAsJsonAsync($"api/ProjectClientPaymentCreate?clientLegalDocumentId={documentId}&loggedUserId={Admin}", Payment(month, 100m)));

        int invoiceId;
        // Inserts a client invoice for period 202403 directly. Country and SAT lookups take the
        // first row of each table, so those tables must not be empty.
        await using (var db = Db())
        {
            var invoice = new BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster
            {
                ClientBusinessId = c.ClientBusinessId, ClientName = "Constructora Norte", ClientRfc = "CNO010101AAA",
                ClientLegalAddress = new() { Street = "Insurgentes", Ext = "100", Int = "1", District = "Roma", City = "CDMX", State = "CDMX", ZipCode = "06600", CountryId = (await db.Set<Country>().FirstAsync()).Id },
                SatPaymentTypeId = (await db.Set<SatPaymentType>().FirstAsync()).Id, SatPaymentMethodId = (await db.Set<SatPaymentMethod>().FirstAsync()).Id,
                SatCfdiUsageId = (await db.Set<SatCfdiUsage>().FirstAsync()).Id, CurrencyTypeId = Usd, IvaRate = 0.16m, Period = "202403",
                RequestedByEmployeeId = 1, TelnelorIssuer = new TelnelorIssuer { Description = "Emisor", ShortName = "EM", Status = GeneralStatusEnum.Active }
            };
            db.Add(invoice);
            await db.SaveChangesAsync();
            invoiceId = invoice.Id;
        }

        // For period 202403 the plain list offers only the plain document's March payment. April
        // is outside the period and the refundable payment is excluded. ToUpper makes the prefix
        // check ignore case.
        var section1 = await api.Client.GetFromJsonAsync<List<GenericCatalog>>($"api/ProjectClientPaymentSimpleList?projectId={projectId}&period=202403&invoiceId={invoiceId}&section1Id=0");
        Assert.StartsWith("MAR/2024 - ", Assert.Single(section1!).Description.ToUpper());
        // The refundable list offers the refundable document's March payment, which has a
        // different id from the plain one.
        var section2 = await api.Client.GetFromJsonAsync<List<GenericCatalog>>($"api/ProjectClientPaymentRefundableSimpleList?projectId={projectId}&period=202403&invoiceId={invoiceId}&section2Id=0");
        Assert.NotEqual(section1!.Single().Id, Assert.Single(section2!).Id);

        // An invoice id that does not exist is refused with a 400 rather than an empty list.
        var refused = await Problem(await api.Client.GetAsync($"api/ProjectClientPaymentSimpleList?projectId={projectId}&period=202403&invoiceId=999999&section1Id=0"));
        Assert.Equal("La factura no existe", refused.Detail);
    }
}
