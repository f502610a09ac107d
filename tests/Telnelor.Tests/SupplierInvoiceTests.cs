/*
 * Drives a supplier payment request through its HTTP workflow: create, edit and delete the
 * request, add lines, record observations, send it, then approve or reject it. Rows stores, once
 * per run, a supplier registered in accounting, its contract with an order number and an approved
 * project, and caches their ids under a semaphore; it also looks up an active expense. Request and
 * Line build request bodies from those ids, PendingInvoice chains create, one line and send, and
 * the Ok, Patch and Refused helpers check the status codes. Each test creates its own request, so
 * tests only share the seeded supplier, order and project.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs.Issue;
using UseCasesDTOs.SupplierInvoice;
using UseCasesDTOs.SupplierInvoiceDetail;
using Supplier = BELROREN.Domain.POCOEntities.Supplier.Supplier;

namespace Telnelor.Tests;

[Collection("api")]
public class SupplierInvoiceTests(ApiFixture api)
{
    /// <summary>
    /// Administrator id defined by the fixture; it is passed as loggedUserId on every call that
    /// requires a user.
    /// </summary>
    const int Admin = ApiFixture.AdminUserId;
    HttpClient Client => api.Client;

    // The supplier (registered in accounting), its order and a project in an accepted status are
    // not seeded by the migrations, so they are stored once here.
    record Seed(int SupplierId, int OrderId, int ProjectId, int ExpenseId);
    /// <summary>
    /// Cached seed ids, static so that every test in the run shares one supplier, order and
    /// project.
    /// </summary>
    static Seed? _seed;
    /// <summary>
    /// Held while seeding so that concurrent first calls cannot insert the supplier twice.
    /// </summary>
    static readonly SemaphoreSlim Lock = new(1, 1);

    async Task<Seed> Rows()
    {
        await Lock.WaitAsync();
        try
        {
            if (_seed != null) return _seed;
            // A separate context used only to write the seed rows; it is disposed when this method
            // returns.
            using var db = ApiFixture.NewContext();
            var supplier = new Supplier
            {
                Name = "Proveedor pagos", BusinessName = "Proveedor pagos SA", RFC = "PPA010101AAA", InternalId = "PRV-PAGOS",
                SupplierCategoryId = (await db.Set<BELROREN.Domain.POCOEntities.CatalogEntities.SupplierCategory>().FirstAsync()).Id,
                TaxpayerType = TaxpayerTypeEnum.Moral, Documents = SupplierDocumentsEnum.Yes, RegisteredInAccounting = true,
                Status = GeneralStatusEnum.Active,
                Address = new Address { Street = "Calle", Ext = "1", City = "Ciudad", State = "Estado", ZipCode = "01000", CountryId = 1 }
            };
            // The supplier contract that lines point to through OrderId; the lines test expects
            // "oc-7" back upper-cased and 30 payment days.
            var order = new SupplierLegalDocument { Supplier = supplier, FileName = "contrato.pdf", FilePath = "x/contrato.pdf", OrderId = "oc-7", PaymentDays = 30 };
            var client = new BELROREN.Domain.POCOEntities.Client.Client { Name = "Cliente pagos", Notes = "-", Status = GeneralStatusEnum.Active };
            // Region, unit, business unit, type and assignment use fixed ids, so those catalog
            // rows must already exist.
            var project = new Project
            {
                ProjectName = "Proyecto pagos", Client = client, RegionId = 1, TelnelorUnitId = 1, TelnelorBusinessUnitId = 1,
                ProjectTypeId = 1, AssignmentId = 1, StartDate = DateTime.Today, EstimatedEndDate = DateTime.Today.AddYears(1),
                EntityStatus = ProjectStatusEnum.Approved
            };
            db.AddRange(supplier, order, client, project);
            await db.SaveChangesAsync();
            // The expense is read after the save, from the active expense rows already in the
            // database.
            var expense = await db.Set<BELROREN.Domain.POCOEntities.CatalogEntities.Expense>().FirstAsync(e => e.Status == GeneralStatusEnum.Active);
            return _seed = new Seed(supplier.Id, order.Id, project.Id, expense.Id);
        }
        finally { Lock.Release(); }
    }

    // PM supplier requests skip planned payments and client invoices; MXN with a period before any
    // exchange history keeps the project balance check at zero.
    async Task<SupplierInvoiceCreateData> Request() => new()
    {
        SupplierId = (await Rows()).SupplierId, CurrencyTypeId = 1, IvaRate = 0.16m, OtherTaxesRate = 0,
        Period = "200001", Comments = " Pago de prueba ", IsPmSupplier = true
    };

    /// <summary>
    /// The create endpoint answers with a JSON object, and the new request's id is read from its
    /// "Id" key, which is case-sensitive here.
    /// </summary>
    async Task<int> CreateInvoice()
    {
        var created = await Ok<Dictionary<string, JsonElement>>(await Client.PostAsJsonAsync($"api/SupplierInvoiceCreate?loggedUserId={Admin}", await Request()));
        return created["Id"].GetInt32();
    }

    /// <summary>
    /// Builds one line for the request, linked to the seeded project, expense and contract; the
    /// padded description shows the trimming, as "SUPERVISIÓN" is expected back.
    /// </summary>
    async Task<SupplierInvoiceDetailCreateData> Line(int invoiceId, decimal amount = 1000m)
    {
        var seed = await Rows();
        return new() { SupplierInvoiceId = invoiceId, Description = " Supervisión ", ProjectId = seed.ProjectId, ExpenseId = seed.ExpenseId, Amount = amount, OrderId = seed.OrderId };
    }

    /// <summary>
    /// Sending requires at least one line that has a contract, so one line is added before
    /// SetPending; the status check confirms the request actually moved to Pending.
    /// </summary>
    async Task<int> PendingInvoice()
    {
        var id = await CreateInvoice();
        await Ok<string>(await Client.PostAsJsonAsync($"api/SupplierInvoiceDetailCreate?loggedUserId={Admin}", await Line(id)));
        await Patch($"api/SupplierInvoiceSetPending/{id}?loggedUserId={Admin}");
        Assert.Equal(SupplierInvoiceStatusEnum.Pending, await Status(id));
        return id;
    }

    /// <summary>
    /// A string is read as raw text because ReadFromJsonAsync would expect a quoted JSON string;
    /// any other type is deserialized from JSON.
    /// </summary>
    static async Task<T> Ok<T>(HttpResponseMessage response)
    {
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        if (typeof(T) == typeof(string)) return (T)(object)await response.Content.ReadAsStringAsync();
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    /// <summary>
    /// PATCH with no body; the action and the request id are both given in the URL.
    /// </summary>
    async Task Patch(string url) => await Ok<string>(await Client.PatchAsync(url, null));

    /// <summary>
    /// Business rule failures are expected as 400 with a ProblemDetails body, whose Detail holds
    /// the server's message.
    /// </summary>
    static async Task<ProblemDetails> Refused(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    async Task<SupplierInvoiceSelectData> Select(int id) =>
        (await Client.GetFromJsonAsync<SupplierInvoiceSelectData>($"api/SupplierInvoiceById/{id}?loggedUserId={Admin}"))!;

    /// <summary>
    /// StatusId travels as a number and is cast to the enum for comparison.
    /// </summary>
    async Task<SupplierInvoiceStatusEnum> Status(int id) => (SupplierInvoiceStatusEnum)(await Select(id)).StatusId;

    [Fact]
    public async Task RequestIsCreatedListedEditedAndDeleted()
    {
        var id = await CreateInvoice();
        var list = await Client.GetFromJsonAsync<List<SupplierInvoiceListItem>>($"api/SupplierInvoiceAdvancedList?loggedUserId={Admin}");
        Assert.Contains(list!, x => x.Id == id && x.Supplier == "PROVEEDOR PAGOS SA");
        var selected = await Select(id);
        // Comments are stored trimmed and in upper case, and a new request starts as Draft.
        Assert.Equal(("PPA010101AAA", "Pago de prueba".ToUpper(), SupplierInvoiceStatusEnum.Draft),
            (selected.SupplierRfc, selected.Comments, (SupplierInvoiceStatusEnum)selected.StatusId));

        // A JSON round trip copies the matching properties of the create body into the update type
        // before the id and changed fields are set.
        var update = JsonSerializer.Deserialize<SupplierInvoiceUpdateData>(JsonSerializer.Serialize(await Request()))!;
        update.Id = id;
        update.Comments = "Comentario cambiado";
        update.CurrencyTypeId = 2;
        await Ok<string>(await Client.PutAsJsonAsync($"api/SupplierInvoiceUpdate?loggedUserId={Admin}", update));
        selected = await Select(id);
        // Currency 2 is expected to be shown as "USD".
        Assert.Equal(("COMENTARIO CAMBIADO", "USD"), (selected.Comments, selected.CurrencyType));

        await Ok<string>(await Client.DeleteAsync($"api/SupplierInvoiceDelete/{id}?loggedUserId={Admin}"));
        list = await Client.GetFromJsonAsync<List<SupplierInvoiceListItem>>($"api/SupplierInvoiceAdvancedList?loggedUserId={Admin}");
        // After deletion the request no longer appears in the advanced list.
        Assert.DoesNotContain(list!, x => x.Id == id);
    }

    [Fact]
    public async Task LinesAreAddedEditedAndRemoved()
    {
        var id = await CreateInvoice();
        await Ok<string>(await Client.PostAsJsonAsync($"api/SupplierInvoiceDetailCreate?loggedUserId={Admin}", await Line(id, 500m)));
        var line = Assert.Single((await Client.GetFromJsonAsync<List<SupplierInvoiceDetailAdvanceListItem>>($"api/SupplierInvoiceDetailAdvanceList?supplierInvoiceId={id}"))!);
        Assert.Equal(("SUPERVISIÓN", "PROYECTO PAGOS", 500m), (line.Description, line.ProjectName, line.Amount));

        var update = JsonSerializer.Deserialize<SupplierInvoiceDetailUpdateData>(JsonSerializer.Serialize(await Line(id, 750m)))!;
        update.Id = line.Id;
        update.Description = "Supervisión b";
        await Ok<string>(await Client.PutAsJsonAsync($"api/SupplierInvoiceDetailUpdate?loggedUserId={Admin}", update));
        var selected = await Client.GetFromJsonAsync<SupplierInvoiceDetailSelectData>($"api/SupplierInvoiceDetailById/{line.Id}");
        Assert.Equal(("SUPERVISIÓN B", 750m, "OC-7", (short)30), (selected!.Description, selected.Amount, selected.Order.OrderId, selected.Order.PaymentDays));
        // TotalDetails sums the request's lines; with its single line edited to 750, the total is
        // 750.
        Assert.Equal(750m, (await Select(id)).TotalDetails);

        await Ok<string>(await Client.DeleteAsync($"api/SupplierInvoiceDetailDelete/{line.Id}?loggedUserId={Admin}"));
        // Removing the only line leaves the detail list empty.
        Assert.Empty((await Client.GetFromJsonAsync<List<SupplierInvoiceDetailAdvanceListItem>>($"api/SupplierInvoiceDetailAdvanceList?supplierInvoiceId={id}"))!);
    }

    [Fact]
    public async Task ObservationsAreRegisteredSolvedAndBlockSendingUntilSolved()
    {
        var id = await CreateInvoice();
        await Ok<string>(await Client.PostAsJsonAsync($"api/SupplierInvoiceDetailCreate?loggedUserId={Admin}", await Line(id)));
        await Ok<string>(await Client.PostAsJsonAsync($"api/SupplierInvoiceIssueCreate?supplierInvoiceId={id}&loggedUserId={Admin}", new IssueCreateData { Description = "Falta factura" }));
        var issue = Assert.Single((await Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/SupplierInvoiceIssueList?supplierInvoiceId={id}"))!);
        Assert.False(issue.Solved);

        // With an unsolved observation, sending is refused.
        var refused = await Refused(await Client.PatchAsync($"api/SupplierInvoiceSetPending/{id}?loggedUserId={Admin}", null));
        Assert.Equal("No se puede enviar la solicitud con observaciones de la revisión sin resolver", refused.Detail);

        await Ok<string>(await Client.PutAsJsonAsync($"api/SupplierInvoiceIssueUpdate?loggedUserId={Admin}", new IssueUpdateData { Id = issue.Id, Description = "Falta el XML" }));
        await Patch($"api/SupplierInvoiceIssueSolve/{issue.Id}?loggedUserId={Admin}");
        var selected = await Client.GetFromJsonAsync<IssueAdvancedListItem>($"api/SupplierInvoiceIssueById/{issue.Id}");
        // Unlike request comments, the observation description keeps its casing.
        Assert.Equal(("Falta el XML", true), (selected!.Description, selected.Solved));
        // Once the only observation is solved, the same send succeeds.
        await Patch($"api/SupplierInvoiceSetPending/{id}?loggedUserId={Admin}");
        Assert.Equal(SupplierInvoiceStatusEnum.Pending, await Status(id));

        await Ok<string>(await Client.DeleteAsync($"api/SupplierInvoiceIssueDelete/{issue.Id}?loggedUserId={Admin}"));
        Assert.Empty((await Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/SupplierInvoiceIssueList?supplierInvoiceId={id}"))!);
    }

    [Fact]
    public async Task SentRequestIsApprovedByOperationsAndThenLocked()
    {
        var id = await PendingInvoice();
        await Patch($"api/SupplierInvoiceApproveRequest/{id}?loggedUserId={Admin}");
        Assert.Equal(SupplierInvoiceStatusEnum.ApprovedByOp, await Status(id));

        // Approving twice is refused because the status no longer allows the action.
        var again = await Refused(await Client.PatchAsync($"api/SupplierInvoiceApproveRequest/{id}?loggedUserId={Admin}", null));
        Assert.Equal("La solicitud de factura tiene un status que no permite la acción", again.Detail);
        // An approved request also rejects new lines, with a message worded for payment requests.
        var refused = await Refused(await Client.PostAsJsonAsync($"api/SupplierInvoiceDetailCreate?loggedUserId={Admin}", await Line(id)));
        Assert.Equal("La solicitud de pago a proveedor tiene un status que no permite la acción", refused.Detail);
    }

    [Fact]
    public async Task SentRequestIsRejectedOnlyWithAnOpenObservation()
    {
        var id = await PendingInvoice();
        // Rejecting needs an open observation; without one the request stays Pending and a 400 is
        // returned.
        var refused = await Refused(await Client.PatchAsync($"api/SupplierInvoiceRejectRequest/{id}?loggedUserId={Admin}", null));
        Assert.Equal("Debe especificar las observaciones antes de rechazar la solicitud", refused.Detail);

        await Ok<string>(await Client.PostAsJsonAsync($"api/SupplierInvoiceIssueCreate?supplierInvoiceId={id}&loggedUserId={Admin}", new IssueCreateData { Description = "Monto incorrecto" }));
        await Patch($"api/SupplierInvoiceRejectRequest/{id}?loggedUserId={Admin}");
        Assert.Equal(SupplierInvoiceStatusEnum.Rejected, await Status(id));
    }

    [Fact]
    public async Task RequestWithoutLinesOrWithoutOrderIsNotSent()
    {
        var id = await CreateInvoice();
        // A request with no lines cannot be sent.
        var refused = await Refused(await Client.PatchAsync($"api/SupplierInvoiceSetPending/{id}?loggedUserId={Admin}", null));
        Assert.Equal("Debe especificar conceptos con montos válidos en el detalle del pago a proveedor", refused.Detail);

        var line = await Line(id);
        // The line is accepted without a contract; only the send step checks for one.
        line.OrderId = null;
        await Ok<string>(await Client.PostAsJsonAsync($"api/SupplierInvoiceDetailCreate?loggedUserId={Admin}", line));
        refused = await Refused(await Client.PatchAsync($"api/SupplierInvoiceSetPending/{id}?loggedUserId={Admin}", null));
        // The message starts with the line's description; both sides are lower-cased so that
        // casing does not affect the comparison.
        Assert.Equal("SUPERVISIÓN. Debe indicar el contrato del proveedor".ToLower(), refused.Detail!.ToLower());
    }

    [Fact]
    public async Task LineOfANonPmRequestNeedsAPlannedPayment()
    {
        var body = await Request();
        // Outside the PM path a line needs a planned payment, and this body supplies none.
        body.IsPmSupplier = false;
        var created = await Ok<Dictionary<string, JsonElement>>(await Client.PostAsJsonAsync($"api/SupplierInvoiceCreate?loggedUserId={Admin}", body));
        var refused = await Refused(await Client.PostAsJsonAsync($"api/SupplierInvoiceDetailCreate?loggedUserId={Admin}", await Line(created["Id"].GetInt32())));
        Assert.Equal("Debe especificar el pago planificado", refused.Detail);
    }

    [Fact]
    public async Task UnknownUserAndMissingPeriodAreRefused()
    {
        // The user is checked before the body, so the period is still valid here.
        var unknown = await Refused(await Client.PostAsJsonAsync("api/SupplierInvoiceCreate?loggedUserId=99999", await Request()));
        Assert.Equal(("Error al registrar una solicitud de pago a proveedor", "El usuario autenticado no es válido"), (unknown.Title, unknown.Detail));

        var body = await Request();
        body.Period = "";
        var invalid = await Refused(await Client.PostAsJsonAsync($"api/SupplierInvoiceCreate?loggedUserId={Admin}", body));
        // Contains is used because Detail can hold more than this one validation message.
        Assert.Contains("Debe especificar el periodo de la factura", invalid.Detail);

        // An id with no record gives a 400 with "El registro no existe" rather than a 404.
        var missing = await Refused(await Client.GetAsync($"api/SupplierInvoiceById/99999?loggedUserId={Admin}"));
        Assert.Equal("El registro no existe", missing.Detail);
    }
}
