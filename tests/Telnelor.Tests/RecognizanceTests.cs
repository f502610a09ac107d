/*
 * Exercises the recognizance HTTP API end to end through the fixture's shared client: create,
 * list, select, update and delete, the status flow, issues, and cancellations against client
 * invoices. Rows owned by other areas (currency, client, business, project, client invoice) go
 * straight into the database through a new context. Everything about recognizances goes through
 * the API, with the admin user id in the query string of each write. Ok and Refused assert 200 or
 * 400 and parse the body, and Create, Step and Approved chain into a recognizance that reaches
 * Approved. Every test builds its own project, so availability is not shared between tests.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;

namespace Telnelor.Tests;

/// <summary>
/// Recognizances and their status flow, their cancellations against client invoices, and their issues.
/// </summary>
[Collection("api")]
public class RecognizanceTests(ApiFixture api)
{
    /// <summary>
    /// Query fragment naming the fixture's admin as the logged user; the issue test later expects
    /// that user's name, uppercased, as registeredBy.
    /// </summary>
    private static readonly string User = $"loggedUserId={ApiFixture.AdminUserId}";

    /// <summary>
    /// Awaits the request, fails the test unless the status is 200, then deserializes the body as
    /// T; the null-forgiving operator assumes a 200 always carries a body.
    /// </summary>
    private static async Task<T> Ok<T>(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    /// <summary>
    /// Counterpart for refusals: requires 400 and reads the body as ProblemDetails, so tests can
    /// compare the API's Spanish Title and Detail texts.
    /// </summary>
    private static async Task<ProblemDetails> Refused(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>
    /// Each call yields a new context; callers dispose it with await using, so entities tracked by
    /// one helper never leak into another.
    /// </summary>
    private static TelnelorContext Context() => ApiFixture.NewContext();

    /// <summary>
    /// A client business and a project with one approved MXN client legal document of 100,000, so
    /// the project has 100,000 available for recognizances. Projects belong to another area, so the
    /// rows go in through the context.
    /// </summary>
    private static async Task<(int ProjectId, int ClientBusinessId)> Project()
    {
        // The existence check keeps repeated calls from inserting more MXN currency history rows.
        await using var db = Context();
        if (!await db.Set<CurrencyTypeHistory>().AnyAsync(h => h.ShortDescription == "MXN"))
            db.Add(new CurrencyTypeHistory
            {
                Description = "Peso Mexicano", ShortDescription = "MXN", UsdExchange = 0.05m, MxnToUsdExchange = 1,
                LastUpdate = new DateTime(2020, 1, 1), Action = "Alta", Status = GeneralStatusEnum.Active
            });
        // The Guid in the name makes each call's client distinct, so every test gets its own
        // client, business and project.
        var client = new Client { Name = $"Cliente {Guid.NewGuid():N}", Notes = "-", Status = GeneralStatusEnum.Active };
        // The business and the project share the same Client instance, so EF inserts one client
        // row and links both to it.
        var business = new ClientBusiness
        {
            Client = client, CommercialName = "Comercial Norte", RFC = "CNO010203AB1", Description = "-", Notes = "-",
            Address = new() { Street = "Reforma", Ext = "1", City = "CDMX", State = "CDMX", ZipCode = "06600", CountryId = 1 },
            ClientTypeId = 1, ClientIndustryId = 1, EntityStatus = ClientStatusEnum.Active
        };
        // Catalog ids of 1 point at rows of the seeded catalogs.
        var project = new Project
        {
            Client = client, ProjectName = "Torre Norte", RegionId = 1, StartDate = new DateTime(2024, 1, 1),
            EstimatedEndDate = new DateTime(2025, 1, 1), TelnelorUnitId = 1, TelnelorBusinessUnitId = 1, ProjectTypeId = 1,
            AssignmentId = 1, CurrencyTypeId = 1, ProjectDeliveryId = 1, RealEstateTypeId = 1, PrincipalOrAdvisoryAgencyId = 1
        };
        // This approved 100,000 document is the project's availability; e.g. two 60,000
        // recognizances sent for approval need 120,000, so the second is refused.
        project.ClientLegalDocuments.Add(new ProjectClientLegalDocument
        {
            DocumentAmount = 100000, CurrencyTypeId = 1, LegalDocumentTypeId = 1, DocumentLegalStatusId = 1,
            ClientBusiness = business, RegisterDate = new DateTime(2024, 1, 1), Status = GenericFlowStatusEnum.Approved
        });
        db.Add(project);
        // SaveChangesAsync fills the generated ids on project and business, which are read back
        // for the tuple.
        await db.SaveChangesAsync();
        return (project.Id, business.Id);
    }

    /// <summary>
    /// A draft MXN client invoice of the client business with one financial report line of the
    /// given amount. Client invoices belong to another area, so the rows go in through the context.
    /// </summary>
    private static async Task<int> Invoice(int clientBusinessId, int projectId, decimal amount)
    {
        await using var db = Context();
        // Reuses whatever issuer exists, or builds one that is saved together with the invoice.
        var issuer = await db.Set<TelnelorIssuer>().FirstOrDefaultAsync()
                     ?? new TelnelorIssuer { Description = "Emisor", ShortName = "EMI", Status = GeneralStatusEnum.Active };
        var invoice = new ClientInvoiceMaster
        {
            ClientBusinessId = clientBusinessId, ClientName = "Comercial Norte", ClientRfc = "CNO010203AB1",
            ClientLegalAddress = new() { Street = "Reforma", Ext = "1", City = "CDMX", State = "CDMX", ZipCode = "06600", CountryId = 1 },
            SatPaymentTypeId = 1, SatPaymentMethodId = 1, SatCfdiUsageId = 1, IvaRate = 0.16m, CurrencyTypeId = 1,
            Status = InvoiceStatusEnum.Draft, RequestedByEmployeeId = 1, Comments = "-", TelnelorIssuer = issuer, Period = "202405",
            InvoiceNumber = $"F-{Random.Shared.Next(1000, 9999)}", InvoicePdf = "-", InvoicePdfFilePath = "-", InvoiceXml = "-",
            InvoiceXmlFilePath = "-", PaymentComplementPdf = "-", PaymentComplementPdfFilePath = "-", PaymentComplementXml = "-",
            PaymentComplementXmlFilePath = "-", FinancialReportSection3MarkupDescription = "-"
        };
        // The single Section1 line carries the invoice amount that cancellations are checked
        // against; an invoice of 3,000 refuses a 5,000 cancellation and accepts 3,000.
        invoice.Section1.Add(new FinancialReportSection1
        {
            Description = "Honorarios", BusinessUnitId = 1, BusinessUnitName = "-", ProjectId = projectId, Amount = amount
        });
        db.Add(invoice);
        await db.SaveChangesAsync();
        return invoice.Id;
    }

    /// <summary>
    /// Builds the JSON for create and update; the padded comments come back trimmed and uppercased
    /// as "AVANCE DE OBRA", and period "202405" is shown as "MAY 2024" in the simple list.
    /// </summary>
    private static JsonObject Body(int projectId, int clientBusinessId, decimal amount, string period = "202405", int? id = null)
    {
        var body = new JsonObject
        {
            ["clientBusinessId"] = clientBusinessId, ["projectId"] = projectId, ["businessUnitId"] = 1,
            ["currencyTypeId"] = 1, ["amount"] = amount, ["period"] = period, ["comments"] = " avance de obra "
        };
        // Only update passes an id, so the server knows which existing row to change; create
        // leaves it out.
        if (id != null) body["id"] = id;
        return body;
    }

    private async Task<int> Create(int projectId, int clientBusinessId, decimal amount)
    {
        // The create response exposes "Message" and "Id" with capitals, unlike the camelCase
        // fields returned by the select and list calls.
        var created = await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/RecognizanceCreate?{User}", Body(projectId, clientBusinessId, amount)));
        Assert.Equal("Se ha registrado el reconocimiento correctamente", (string?)created["Message"]);
        return (int)created["Id"]!;
    }

    private async Task<JsonObject> Select(int id) => await Ok<JsonObject>(api.Client.GetAsync($"api/RecognizanceById/{id}"));

    /// <summary>
    /// PATCH with no body; the action text completes the route name, e.g. "SetPending" gives
    /// api/RecognizanceSetPending/{id}.
    /// </summary>
    private async Task<HttpResponseMessage> Patch(string action, int id) =>
        await api.Client.PatchAsync($"api/Recognizance{action}/{id}?{User}", null);

    private async Task Step(string action, int id, RecognizanceStatusEnum expected)
    {
        // Checks both the 200 and the stored statusId, so an endpoint that answers OK without
        // changing the status still fails the test.
        Assert.Equal(HttpStatusCode.OK, (await Patch(action, id)).StatusCode);
        Assert.Equal((int)expected, (int)(await Select(id))["statusId"]!);
    }

    /// <summary>
    /// Draft -> Pending -> request approved -> requested -> approved.
    /// </summary>
    private async Task<int> Approved(int projectId, int clientBusinessId, decimal amount)
    {
        // Each transition is only accepted from the previous status, so these calls must run in
        // this order; out of order, the API answers 400.
        var id = await Create(projectId, clientBusinessId, amount);
        await Step("SetPending", id, RecognizanceStatusEnum.Pending);
        await Step("SetRequestApproved", id, RecognizanceStatusEnum.RequestApproved);
        await Step("SetRequested", id, RecognizanceStatusEnum.Requested);
        await Step("SetApproved", id, RecognizanceStatusEnum.Approved);
        return id;
    }

    [Fact]
    public async Task Recognizance_create_list_select_update_delete()
    {
        var (projectId, clientBusinessId) = await Project();
        var id = await Create(projectId, clientBusinessId, 30000);

        // The advanced list needs the logged user; project names come back uppercased and the
        // draft status as the label "Borrador".
        var list = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceAdvancedList?{User}"));
        var row = list.Single(r => (int)r["id"]! == id);
        Assert.Equal("TORRE NORTE", (string?)row["projectName"]);
        Assert.Equal("Borrador", (string?)row["status"]);

        var selected = await Select(id);
        Assert.Equal(30000m, (decimal)selected["amount"]!);
        Assert.Equal("AVANCE DE OBRA", (string?)selected["comments"]);
        Assert.Equal("COMERCIAL NORTE", (string?)selected["clientBusiness"]);

        // Update moves the amount from 30,000 to 45,000 and the period from 202405 to 202406; both
        // are read back through select.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PutAsJsonAsync($"api/RecognizanceUpdate?{User}",
            Body(projectId, clientBusinessId, 45000, "202406", id))).StatusCode);
        selected = await Select(id);
        Assert.Equal(45000m, (decimal)selected["amount"]!);
        Assert.Equal("202406", (string?)selected["period"]);

        // After deletion the id is gone from the advanced list, checked by reloading it.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.DeleteAsync($"api/RecognizanceDelete/{id}?{User}")).StatusCode);
        list = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceAdvancedList?{User}"));
        Assert.DoesNotContain(list, r => (int)r["id"]! == id);
    }

    [Fact]
    public async Task Recognizance_of_a_financial_controller_starts_with_the_request_approved()
    {
        var (projectId, clientBusinessId) = await Project();
        int profileId;
        // The profile id is read in its own short-lived context, closed before the API call below.
        await using (var db = Context())
            profileId = (await db.Set<Profile>().SingleAsync(p => p.ShortName == "NORVATEC_Financial_Controller")).Id;
        // An employee with that profile and a user, on the seeded catalogs.
        var employee = ApiFixture.NewEmployee("Fina", "Control", 1, 1, 1, 1, 1, "fina.rec", profileId);
        // Creating the employee through the API also creates the user "fina.rec", whose id is then
        // looked up.
        await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/EmployeeCreate?{User}", employee));
        int userId;
        await using (var db = Context())
            userId = (await db.Users.SingleAsync(u => u.Username == "fina.rec")).Id;

        // The logged user here is the financial controller, not the admin, and the new
        // recognizance skips Draft and Pending and starts at RequestApproved.
        var created = await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/RecognizanceCreate?loggedUserId={userId}", Body(projectId, clientBusinessId, 1000)));
        Assert.Equal((int)RecognizanceStatusEnum.RequestApproved, (int)(await Select((int)created["Id"]!))["statusId"]!);
    }

    [Fact]
    public async Task Status_flow_to_approved_and_to_rejected()
    {
        var (projectId, clientBusinessId) = await Project();
        var approved = await Approved(projectId, clientBusinessId, 40000);

        // Only approved recognizances with a balance left are offered for the project.
        var other = await Create(projectId, clientBusinessId, 10000);
        // With recognizanceId=0 only approved recognizances with balance are offered; the 40,000
        // one is the single row, labeled from period 202405.
        var offered = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceSimpleList?projectId={projectId}&recognizanceId=0"));
        Assert.Equal(approved, (int)offered.Single()["id"]!);
        Assert.StartsWith("MAY 2024 - ", (string?)offered.Single()["description"]);

        // The second recognizance walks the same steps as Approved but ends at Rejected from
        // Requested.
        await Step("SetPending", other, RecognizanceStatusEnum.Pending);
        await Step("SetRequestApproved", other, RecognizanceStatusEnum.RequestApproved);
        await Step("SetRequested", other, RecognizanceStatusEnum.Requested);
        await Step("SetRejected", other, RecognizanceStatusEnum.Rejected);

        // A status change out of order is refused with the code's message.
        var refused = await Refused(Patch("SetApproved", other));
        Assert.Equal("Error al actualizar el registro como aprobado", refused.Title);
        Assert.Equal("El registro tiene un status que no permite la acción", refused.Detail);

        // An approved recognizance can no longer be deleted.
        refused = await Refused(api.Client.DeleteAsync($"api/RecognizanceDelete/{approved}?{User}"));
        Assert.Equal("El registro tiene un status que no permite la acción", refused.Detail);
    }

    [Fact]
    public async Task Issues_drive_the_request_rejection_and_resubmission()
    {
        var (projectId, clientBusinessId) = await Project();
        var id = await Create(projectId, clientBusinessId, 20000);
        await Step("SetPending", id, RecognizanceStatusEnum.Pending);

        // A pending request cannot be rejected while the recognizance has no issues.
        var refused = await Refused(Patch("SetRequestRejected", id));
        Assert.Equal("Debe especificar las observaciones antes de rechazar la solicitud de reconocimiento", refused.Detail);

        // Issues are created against the recognizance given in the query string; only the
        // description goes in the body.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync($"api/RecognizanceIssueCreate?recognizanceId={id}&{User}",
            new { description = "Falta la firma del cliente" })).StatusCode);
        var issues = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceIssueAdvancedList?recognizanceId={id}"));
        var issueId = (int)issues.Single()["id"]!;
        // registeredBy is the logged user's name, uppercased.
        Assert.Equal("SYSTEM ADMINISTRATOR", (string?)issues.Single()["registeredBy"]);

        Assert.Equal(HttpStatusCode.OK, (await api.Client.PutAsJsonAsync($"api/RecognizanceIssueUpdate?{User}",
            new { id = issueId, description = "Falta la firma y el sello" })).StatusCode);
        var issue = await Ok<JsonObject>(api.Client.GetAsync($"api/RecognizanceIssueById/{issueId}"));
        Assert.Equal("Falta la firma y el sello", (string?)issue["description"]);
        // A new or updated issue stays unsolved until the solve endpoint is called.
        Assert.False((bool)issue["solved"]!);

        // The recognizance's select response embeds its issues, so the new issue is its first
        // entry.
        Assert.Equal(issueId, (int)(await Select(id))["issues"]![0]!["id"]!);
        // With one issue on record, the rejection that was refused above now succeeds.
        await Step("SetRequestRejected", id, RecognizanceStatusEnum.RequestRejected);

        // Sending it back to Pending is refused while any issue is unsolved.
        refused = await Refused(Patch("SetPending", id));
        Assert.Equal("Debe resolver y actualizar las observaciones indicadas del reconocimiento", refused.Detail);

        // Solving the issue marks it solved, which lets the same SetPending call go through.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/RecognizanceIssueSolve/{issueId}?{User}", null)).StatusCode);
        Assert.True((bool)(await Ok<JsonObject>(api.Client.GetAsync($"api/RecognizanceIssueById/{issueId}")))["solved"]!);
        await Step("SetPending", id, RecognizanceStatusEnum.Pending);

        // An issue can still be deleted after it is solved, leaving the list empty.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.DeleteAsync($"api/RecognizanceIssueDelete/{issueId}?{User}")).StatusCode);
        Assert.Empty(await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceIssueAdvancedList?recognizanceId={id}")));
    }

    [Fact]
    public async Task Cancellations_of_an_approved_recognizance()
    {
        var (projectId, clientBusinessId) = await Project();
        // An approved recognizance of 10,000 against an invoice of 50,000, so the invoice total
        // never limits the amounts here.
        var id = await Approved(projectId, clientBusinessId, 10000);
        var invoiceId = await Invoice(clientBusinessId, projectId, 50000);
        // The recognizance list takes the project id as the invoice whose cancellation it leaves out.
        if (invoiceId == projectId)
            invoiceId = await Invoice(clientBusinessId, projectId, 50000);
        // A cancellation has no id of its own; the invoice and recognizance pair identifies it in
        // the select, approve and delete calls.
        var key = $"invoiceId={invoiceId}&recognizanceId={id}";

        Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync($"api/RecognizanceCancellationCreate?{User}",
            new { invoiceId, recognizanceId = id, amount = 4000, comments = "anticipo" })).StatusCode);

        var byInvoice = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceCancellationByInvoiceList?invoiceId={invoiceId}"));
        Assert.Equal(4000m, (decimal)byInvoice.Single()["amount"]!);
        // A new cancellation starts with the label "Pendiente".
        Assert.Equal("Pendiente", (string?)byInvoice.Single()["status"]);
        var byRecognizance = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceCancellationByRecognizanceList?recognizanceId={id}"));
        Assert.Equal(invoiceId, (int)byRecognizance.Single()["invoiceId"]!);
        var all = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceCancellationAdvancedList?{User}"));
        Assert.Contains(all, c => (int)c["invoiceId"]! == invoiceId && (int)c["recognizanceId"]! == id);
        // Picked again, the recognizance offers what its cancellations on other invoices leave free.
        var offered = await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceSimpleList?projectId={projectId}&recognizanceId={id}"));
        Assert.Equal("MAY 2024 - $6,000.00 MXN", (string?)offered.Single(r => (int)r["id"]! == id)["description"]);

        // The update raises the cancellation from 4,000 to 10,000, the whole recognizance, and the
        // comments come back uppercased as "TOTAL".
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PutAsJsonAsync($"api/RecognizanceCancellationUpdate?{User}",
            new { invoiceId, recognizanceId = id, amount = 10000, comments = "total" })).StatusCode);
        var selected = await Ok<JsonObject>(api.Client.GetAsync($"api/RecognizanceCancellationById?{key}"));
        Assert.Equal(10000m, (decimal)selected["amount"]!);
        Assert.Equal("TOTAL", (string?)selected["comments"]);
        Assert.Equal(10000m, (decimal)selected["originalAmount"]!);

        // Approving cancellations that cover the whole amount cancels the recognizance.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/RecognizanceCancellationSetApproved?{key}&{User}", null)).StatusCode);
        var recognizance = await Select(id);
        Assert.Equal((int)RecognizanceStatusEnum.Canceled, (int)recognizance["statusId"]!);
        // The approved cancellation is labeled "Revisado" inside the recognizance's cancellations
        // array.
        Assert.Equal("Revisado", (string?)recognizance["cancellations"]![0]!["status"]);

        // Once approved, the cancellation can no longer be deleted.
        var refused = await Refused(api.Client.DeleteAsync($"api/RecognizanceCancellationDelete?{key}&{User}"));
        Assert.Equal("El registro tiene un status que no permite la acción", refused.Detail);
    }

    [Fact]
    public async Task Rejecting_the_invoice_request_rejects_its_cancellations()
    {
        var (projectId, clientBusinessId) = await Project();
        var id = await Approved(projectId, clientBusinessId, 10000);
        var invoiceId = await Invoice(clientBusinessId, projectId, 50000);
        // A cancellation of 3,000 with no comments, left pending.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync($"api/RecognizanceCancellationCreate?{User}",
            new { invoiceId, recognizanceId = id, amount = 3000 })).StatusCode);
        await using var db = Context();
        // ExecuteUpdateAsync sets the invoice to Pending directly in the database, without loading
        // or tracking the invoice.
        await db.Set<ClientInvoiceMaster>().Where(i => i.Id == invoiceId).ExecuteUpdateAsync(i => i.SetProperty(x => x.Status, InvoiceStatusEnum.Pending));
        // An issue is added to the invoice before its request is rejected.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync($"api/ClientInvoiceIssueCreate?clientInvoiceId={invoiceId}&{User}",
            new { description = "Periodo incorrecto" })).StatusCode);

        Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/ClientInvoiceRejectRequest/{invoiceId}?{User}", null)).StatusCode);
        // The query runs against the database, and this context has not tracked the cancellation
        // yet, so the status read is the one the rejection wrote.
        Assert.Equal(GenericFlowStatusEnum.Rejected, (await db.Set<RecognizanceCancellation>().SingleAsync(c => c.ClientInvoiceId == invoiceId)).Status);
    }

    [Fact]
    public async Task Cancellation_update_counts_the_other_recognizances_on_the_invoice()
    {
        var (projectId, clientBusinessId) = await Project();
        // Two approved recognizances of 10,000 each use 20,000 of the project's 100,000.
        var first = await Approved(projectId, clientBusinessId, 10000);
        var second = await Approved(projectId, clientBusinessId, 10000);
        var invoiceId = await Invoice(clientBusinessId, projectId, 50000);
        // Both recognizances cancel 2,000 on the same 50,000 invoice, 4,000 in all.
        foreach (var id in new[] { first, second })
            Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync($"api/RecognizanceCancellationCreate?{User}",
                new { invoiceId, recognizanceId = id, amount = 2000 })).StatusCode);

        // Raising the first to 2,500 brings the invoice to 4,500 with the second's 2,000, well
        // under 50,000, so the update is accepted.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PutAsJsonAsync($"api/RecognizanceCancellationUpdate?{User}",
            new { invoiceId, recognizanceId = first, amount = 2500 })).StatusCode);
    }

    [Fact]
    public async Task Cancellation_delete_and_its_amount_limits()
    {
        var (projectId, clientBusinessId) = await Project();
        var id = await Approved(projectId, clientBusinessId, 10000);
        // An invoice of only 3,000, below the recognizance's 10,000, so each limit can be hit
        // separately.
        var invoiceId = await Invoice(clientBusinessId, projectId, 3000);

        // 12,000 exceeds both limits, and the refusal names the recognizance's available amount.
        var refused = await Refused(api.Client.PostAsJsonAsync($"api/RecognizanceCancellationCreate?{User}",
            new { invoiceId, recognizanceId = id, amount = 12000 }));
        Assert.Equal("El monto a cancelar excede el disponible del reconocimiento", refused.Detail);
        // 5,000 fits within the recognizance's 10,000 but not the 3,000 invoice, so the invoice
        // limit is reported.
        refused = await Refused(api.Client.PostAsJsonAsync($"api/RecognizanceCancellationCreate?{User}",
            new { invoiceId, recognizanceId = id, amount = 5000 }));
        Assert.Equal("Se ha excedido el total de la factura", refused.Detail);

        // Exactly 3,000, equal to the invoice amount, is accepted.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync($"api/RecognizanceCancellationCreate?{User}",
            new { invoiceId, recognizanceId = id, amount = 3000 })).StatusCode);
        // A pending cancellation can be deleted, unlike the approved one in the cancellations
        // test.
        Assert.Equal(HttpStatusCode.OK, (await api.Client.DeleteAsync(
            $"api/RecognizanceCancellationDelete?invoiceId={invoiceId}&recognizanceId={id}&{User}")).StatusCode);
        Assert.Empty(await Ok<List<JsonObject>>(api.Client.GetAsync($"api/RecognizanceCancellationByInvoiceList?invoiceId={invoiceId}")));
    }

    [Fact]
    public async Task Create_is_refused_over_the_project_availability_for_unknown_users_and_without_period()
    {
        var (projectId, clientBusinessId) = await Project();
        // Two drafts of 60,000 each; drafts are created without checking availability.
        await Create(projectId, clientBusinessId, 60000);
        var over = await Create(projectId, clientBusinessId, 60000);

        // Drafts do not take availability; sending the second one for approval does not fit.
        await Step("SetPending", over - 1, RecognizanceStatusEnum.Pending);
        // The second one needs 60,000 more but only 40,000 is left, so SetPending is refused.
        var refused = await Refused(Patch("SetPending", over));
        Assert.Equal("Error al enviar la solicitud para aprobación", refused.Title);
        Assert.Equal("El monto excede la disponibilidad del proyecto", refused.Detail);

        // User 999 is not a known user, so creation is refused before the body is used.
        refused = await Refused(api.Client.PostAsJsonAsync("api/RecognizanceCreate?loggedUserId=999", Body(projectId, clientBusinessId, 10)));
        Assert.Equal("Error al registrar un reconocimiento", refused.Title);
        Assert.Equal("El usuario autenticado no es válido", refused.Detail);

        // An empty period is refused at creation with its own detail.
        refused = await Refused(api.Client.PostAsJsonAsync($"api/RecognizanceCreate?{User}", Body(projectId, clientBusinessId, 10, "")));
        Assert.Equal("Debe especificar el periodo", refused.Detail);
    }
}
