/*
 * Drives the client invoice API end to end: requests and their lines, observations (issues), the
 * approval and issue workflow, payments, cancellation, re-invoicing, cloning and the financial
 * report. Template seeds a client, a business and an issuer straight through an EF context, once
 * per test run, and caches a create payload built from the first usable catalog rows.
 * CreateInvoice posts that payload and adds one line, and ApprovedInvoice moves a new invoice
 * through the workflow to Approved. Ok, Refused, Patch and Status wrap HTTP calls with assertions,
 * so a refused step fails the test with the response body. Each test builds its own invoices and
 * reads the status back after each transition.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs.ClientInvoiceDetail;
using UseCasesDTOs.ClientInvoiceMaster;
using UseCasesDTOs.ClientInvoicePaymentDtos;
using UseCasesDTOs.Issue;

namespace Telnelor.Tests;

[Collection("api")]
public class ClientInvoiceTests(ApiFixture api)
{
    /// <summary>
    /// The fixture's admin id, sent as loggedUserId on the calls that should succeed.
    /// </summary>
    const int Admin = ApiFixture.AdminUserId;
    HttpClient Client => api.Client;

    // Catalog rows an invoice points to; the client, its business and the issuer are not seeded
    // by the migrations, so they are stored once here.
    static ClientInvoiceMasterCreateData? _template;
    /// <summary>
    /// xUnit creates a new class instance for each test, so the cached template and this lock are
    /// static to be shared across tests. The lock lets only one caller seed at a time, so the rows
    /// are inserted once.
    /// </summary>
    static readonly SemaphoreSlim Lock = new(1, 1);

    async Task<ClientInvoiceMasterCreateData> Template()
    {
        await Lock.WaitAsync();
        try
        {
            // Every caller gets the same cached instance, so tests must not change it. The update
            // test copies it through JSON for that reason.
            if (_template != null) return _template;
            using var db = ApiFixture.NewContext();
            // Uses the country with the lowest id for the business address.
            var country = await db.Set<Country>().OrderBy(c => c.Id).FirstAsync();
            var client = new BELROREN.Domain.POCOEntities.Client.Client { Name = "Cliente factura", Notes = "-", Status = GeneralStatusEnum.Active };
            // The business is tied to the new client through the navigation property, so one
            // SaveChanges inserts both and sets the foreign key. It starts in Draft status.
            var business = new ClientBusiness
            {
                CommercialName = "Razon factura", RFC = "RFC010101AAA", Client = client, Description = "-", Notes = "-",
                EntityStatus = ClientStatusEnum.Draft,
                Address = new Address { Street = "Calle", Ext = "1", Int = "-", District = "Centro", City = "Ciudad", State = "Estado", CountryId = country.Id == 2 ? null : country.Id, ZipCode = "01000" }
            };
            var issuer = new TelnelorIssuer { Description = "Emisor factura", ShortName = "EMI", Status = GeneralStatusEnum.Active };
            db.AddRange(client, business, issuer);
            // After saving, the generated Ids are filled in on business and issuer, and the
            // template reads them next.
            await db.SaveChangesAsync();
            // Catalog choices: the first non-deleted payment type, payment method and CFDI usage,
            // the first active currency, and the first IVA rate above zero. Period is the current
            // year and month as six digits, and the tests derive expected totals from IvaRate.
            _template = new ClientInvoiceMasterCreateData
            {
                ClientBusinessId = business.Id,
                TelnelorIssuerId = issuer.Id,
                SatPaymentTypeId = (await db.Set<SatPaymentType>().FirstAsync(x => x.Status != GeneralStatusEnum.Deleted)).Id,
                SatPaymentMethodId = (await db.Set<SatPaymentMethod>().FirstAsync(x => x.Status != GeneralStatusEnum.Deleted)).Id,
                SatCfdiUsageId = (await db.Set<SatCfdiUsage>().FirstAsync(x => x.Status != GeneralStatusEnum.Deleted)).Id,
                CurrencyTypeId = (await db.Set<CurrencyType>().FirstAsync(x => x.Status == GeneralStatusEnum.Active)).Id,
                IvaRate = (await db.Set<IVARate>().FirstAsync(x => x.RateValue > 0)).RateValue,
                Period = DateTime.Today.ToString("yyyyMM"),
                Comments = "Solicitud de prueba"
            };
            return _template;
        }
        finally { Lock.Release(); }
    }

    /// <summary>
    /// Each call creates a new master, then one detail line of amount × quantity. The defaults give
    /// one line of 100 × 1, and the new invoice starts in Requested.
    /// </summary>
    async Task<int> CreateInvoice(decimal amount = 100m, decimal quantity = 1)
    {
        var response = await Client.PostAsJsonAsync($"api/ClientInvoiceMasterCreate?loggedUserId={Admin}", await Template());
        // The create response is a JSON object, and its "Id" key is looked up by exact name in the
        // dictionary.
        var id = (await Ok<Dictionary<string, JsonElement>>(response))["Id"].GetInt32();
        await Ok<Dictionary<string, JsonElement>>(await Client.PostAsJsonAsync($"api/ClientInvoiceDetailCreate?loggedUserId={Admin}",
            new ClientInvoiceDetailCreateData { ClientInvoiceMasterId = id, Description = "Servicio", Amount = amount, Quantity = quantity }));
        return id;
    }

    /// <summary>
    /// Asserts success with the response body as the failure message. For T = string it returns the
    /// raw body without parsing, so endpoints whose body is not JSON can be checked too.
    /// </summary>
    static async Task<T> Ok<T>(HttpResponseMessage response)
    {
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        // The cast goes through object because the generic T cannot be cast from string directly.
        if (typeof(T) == typeof(string)) return (T)(object)await response.Content.ReadAsStringAsync();
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    /// <summary>
    /// Sends a PATCH with no body and asserts success.
    /// </summary>
    async Task Patch(string url) => await Ok<string>(await Client.PatchAsync(url, null));

    /// <summary>
    /// Asserts a 400 and parses the body as ProblemDetails so tests can compare Title and Detail.
    /// </summary>
    async Task<ProblemDetails> Refused(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>
    /// StatusId is a byte in the short view and is cast to the enum. With
    /// returnOriginalInvoice=true the view describes the invoice with this id itself; the rejection
    /// test shows that false can return a replacement record instead.
    /// </summary>
    async Task<InvoiceStatusEnum> Status(int id) =>
        (InvoiceStatusEnum)(await Client.GetFromJsonAsync<ClientInvoiceShortView>($"api/ClientInvoiceShortViewById/{id}?returnOriginalInvoice=true"))!.StatusId;

    // Request approved -> issue data -> issued by the financial controller -> approved by operations.
    async Task<int> ApprovedInvoice(decimal quantity = 1)
    {
        var id = await CreateInvoice(quantity: quantity);
        // The request goes Requested → Pending → approved request.
        await Patch($"api/ClientInvoicePendingRequest/{id}?loggedUserId={Admin}");
        await Patch($"api/ClientInvoiceApproveRequest/{id}?loggedUserId={Admin}");
        // The issue data (number, date, PDF and XML paths) is recorded while the request is
        // approved, before the invoice approvals.
        await Ok<string>(await Client.PatchAsJsonAsync($"api/ClientInvoiceUpdateIssuedInfo?loggedUserId={Admin}", new ClientInvoiceMasterIssuedData
        {
            Id = id, IssuedDate = DateTime.Today, InvoiceNumber = "a-100", InvoicePdf = "f.pdf", InvoicePdfFilePath = "x/f.pdf", InvoiceXml = "f.xml", InvoiceXmlFilePath = "x/f.xml"
        }));
        // ApproveInvoice is called twice: the first call leaves the invoice Issued and the second
        // leaves it Approved, as the asserts check.
        await Patch($"api/ClientInvoiceApproveInvoice/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Issued, await Status(id));
        await Patch($"api/ClientInvoiceApproveInvoice/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Approved, await Status(id));
        return id;
    }

    [Fact]
    public async Task InvoiceRequestIsCreatedListedEditedAndDeleted()
    {
        var id = await CreateInvoice();
        var list = await Client.GetFromJsonAsync<List<ClientInvoiceMasterListItem>>($"api/ClientInvoiceAdvancedList?loggedUserId={Admin}");
        Assert.Contains(list!, x => x.Id == id);
        var selected = await Client.GetFromJsonAsync<ClientInvoiceMasterSelectData>($"api/ClientInvoiceMasterById/{id}?loggedUserId={Admin}");
        // The business name seeded as "Razon factura" is expected back upper-cased.
        Assert.Equal("RAZON FACTURA", selected!.ClientBusiness);
        Assert.Equal(InvoiceStatusEnum.Requested, await Status(id));

        // A JSON round trip copies the cached create payload into an update DTO, matching
        // properties by name, so the shared template is left unchanged.
        var update = JsonSerializer.Deserialize<ClientInvoiceMasterUpdateData>(JsonSerializer.Serialize(await Template()))!;
        update.Id = id;
        update.Comments = "Comentario cambiado";
        await Ok<string>(await Client.PutAsJsonAsync($"api/ClientInvoiceMasterUpdate?loggedUserId={Admin}", update));
        // Comments are passed in the query string, and the read-back is upper-cased so the check
        // does not depend on how the API stores case.
        await Patch($"api/ClientInvoiceComments?invoiceId={id}&comments=Nota&loggedUserId={Admin}");
        var view = await Client.GetFromJsonAsync<ClientInvoiceShortView>($"api/ClientInvoiceShortViewById/{id}?returnOriginalInvoice=true");
        Assert.Equal("NOTA", view!.Comments?.ToUpper());

        await Ok<string>(await Client.DeleteAsync($"api/ClientInvoiceMasterDelete/{id}?loggedUserId={Admin}"));
        list = await Client.GetFromJsonAsync<List<ClientInvoiceMasterListItem>>($"api/ClientInvoiceAdvancedList?loggedUserId={Admin}");
        // A deleted invoice no longer appears in the advanced list.
        Assert.DoesNotContain(list!, x => x.Id == id);
    }

    [Fact]
    public async Task InvoiceLinesAreAddedEditedAndRemoved()
    {
        var id = await CreateInvoice(200m);
        var lines = await Client.GetFromJsonAsync<List<ClientInvoiceDetailListItem>>($"api/ClientInvoiceDetailList?clientInvoiceMasterId={id}");
        var line = Assert.Single(lines!);
        var tpl = await Template();
        // A line total includes IVA: amount × (1 + IvaRate). For example, a rate of 0.16 turns 200
        // into 232.
        Assert.Equal(200m * (1 + tpl.IvaRate), line.Total);

        await Ok<string>(await Client.PutAsJsonAsync($"api/ClientInvoiceDetailUpdate?loggedUserId={Admin}",
            new ClientInvoiceDetailUpdateData { Id = line.Id, Description = "Servicio b", Amount = 50, Quantity = 3 }));
        var selected = await Client.GetFromJsonAsync<ClientInvoiceDetailSelectData>($"api/ClientInvoiceDetailById/{line.Id}");
        // Descriptions come back upper-cased, and amount and quantity are returned as sent.
        Assert.Equal(("SERVICIO B", 50m, 3m), (selected!.Description, selected.Amount, selected.Quantity));
        // TotalDetails is the pre-tax sum of amount × quantity: 50 × 3 = 150.
        Assert.Equal(150m, (await Client.GetFromJsonAsync<ClientInvoiceMasterSelectData>($"api/ClientInvoiceMasterById/{id}?loggedUserId={Admin}"))!.TotalDetails);

        await Ok<string>(await Client.DeleteAsync($"api/ClientInvoiceDetailDelete/{line.Id}?loggedUserId={Admin}"));
        // Deleting the only line leaves the invoice with no lines.
        Assert.Empty((await Client.GetFromJsonAsync<List<ClientInvoiceDetailListItem>>($"api/ClientInvoiceDetailList?clientInvoiceMasterId={id}"))!);
    }

    [Fact]
    public async Task ObservationsAreRegisteredSolvedAndBlockTheRequestUntilSolved()
    {
        var id = await CreateInvoice();
        await Ok<string>(await Client.PostAsJsonAsync($"api/ClientInvoiceIssueCreate?clientInvoiceId={id}&loggedUserId={Admin}", new IssueCreateData { Description = "Falta orden de compra" }));
        // A newly created issue is open (Solved is false).
        var issue = Assert.Single((await Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/ClientInvoiceIssueAdvancedList?clientInvoiceId={id}"))!);
        Assert.False(issue.Solved);

        // While any issue on the invoice is open, the request cannot be sent to Pending.
        var refused = await Refused(await Client.PatchAsync($"api/ClientInvoicePendingRequest/{id}?loggedUserId={Admin}", null));
        Assert.Equal("No se puede enviar la solicitud con observaciones de la revisión sin resolver", refused.Detail);

        await Ok<string>(await Client.PutAsJsonAsync($"api/ClientInvoiceIssueUpdate?loggedUserId={Admin}", new IssueUpdateData { Id = issue.Id, Description = "Falta la OC" }));
        await Patch($"api/ClientInvoiceIssueSolve/{issue.Id}?loggedUserId={Admin}");
        var selected = await Client.GetFromJsonAsync<IssueAdvancedListItem>($"api/ClientInvoiceIssueById/{issue.Id}");
        // The issue text is compared exactly as sent, with no upper-casing, and Solved is now
        // true.
        Assert.Equal(("Falta la OC", true), (selected!.Description, selected.Solved));
        // Once the issue is solved, the same PendingRequest call succeeds.
        await Patch($"api/ClientInvoicePendingRequest/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Pending, await Status(id));

        await Ok<string>(await Client.DeleteAsync($"api/ClientInvoiceIssueDelete/{issue.Id}?loggedUserId={Admin}"));
        Assert.Empty((await Client.GetFromJsonAsync<List<IssueAdvancedListItem>>($"api/ClientInvoiceIssueAdvancedList?clientInvoiceId={id}"))!);
    }

    [Fact]
    public async Task RequestWithAnOpenObservationIsRejectedAndCanBeSentAgain()
    {
        var id = await CreateInvoice();
        await Patch($"api/ClientInvoicePendingRequest/{id}?loggedUserId={Admin}");
        // A pending request cannot be rejected until at least one observation has been recorded.
        var refused = await Refused(await Client.PatchAsync($"api/ClientInvoiceRejectRequest/{id}?loggedUserId={Admin}", null));
        Assert.Equal("Debe especificar las observaciones antes de rechazar la solicitud de factura", refused.Detail);

        await Ok<string>(await Client.PostAsJsonAsync($"api/ClientInvoiceIssueCreate?clientInvoiceId={id}&loggedUserId={Admin}", new IssueCreateData { Description = "Periodo incorrecto" }));
        // With an observation on file, the rejection goes through and the invoice ends in
        // RequestRejected.
        await Patch($"api/ClientInvoiceRejectRequest/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.RequestRejected, await Status(id));
    }

    [Fact]
    public async Task InvoiceIsIssuedDeliveredAndPaidThroughItsPayments()
    {
        var id = await ApprovedInvoice();
        // The send date goes in the query string as yyyy-MM-dd, and the call moves the invoice to
        // Delivered.
        await Patch($"api/ClientInvoiceSentToClient?invoiceId={id}&sentToClientDate={DateTime.Today:yyyy-MM-dd}&loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Delivered, await Status(id));

        // The expected total includes IVA. For example, at 0.16 it is 116, so the payments below
        // are 40 and then 76.
        var total = 100m * (1 + (await Template()).IvaRate);
        var payment = new ClientInvoicePaymentCreateData
        {
            ClientInvoiceId = id, PaymentDate = DateTime.Today, CurrencyTypeId = (await Template()).CurrencyTypeId, AmountPayed = 40, InvoicePayed = 40, IsPayed = true
        };
        // The first payment of 40 is accepted as a partial payment.
        await Ok<string>(await Client.PostAsJsonAsync($"api/ClientInvoicePaymentCreate?loggedUserId={Admin}", payment));
        payment.AmountPayed = payment.InvoicePayed = total;
        // With 40 already paid, a payment of the full total would bring the paid sum above the
        // total, and the API refuses it.
        var refused = await Refused(await Client.PostAsJsonAsync($"api/ClientInvoicePaymentCreate?loggedUserId={Admin}", payment));
        Assert.Equal("Error al guardar el pago de la factura", refused.Title);

        // The remainder settles the invoice exactly, and the status becomes Paid.
        payment.AmountPayed = payment.InvoicePayed = total - 40;
        await Ok<string>(await Client.PostAsJsonAsync($"api/ClientInvoicePaymentCreate?loggedUserId={Admin}", payment));
        Assert.Equal(InvoiceStatusEnum.Paid, await Status(id));
        var payments = await Client.GetFromJsonAsync<List<ClientInvoicePaymentListItem>>($"api/ClientInvoicePaymentList?clientInvoiceId={id}");
        Assert.Equal(total, payments!.Sum(p => p.InvoicePayed));

        // Ordering by InvoicePayed picks the payment of 40, because the other one (total − 40) is
        // larger: the total is at least 100 when IvaRate is above zero.
        var first = payments!.OrderBy(p => p.InvoicePayed).First();
        var selected = await Client.GetFromJsonAsync<ClientInvoicePaymentSelectData>($"api/ClientInvoicePaymentById/{first.Id}");
        Assert.Equal(40m, selected!.InvoicePayed);
        await Ok<string>(await Client.PutAsJsonAsync($"api/ClientInvoicePaymentUpdate?loggedUserId={Admin}", new ClientInvoicePaymentUpdateData
        {
            Id = first.Id, PaymentDate = DateTime.Today, CurrencyTypeId = payment.CurrencyTypeId, AmountPayed = 40, InvoicePayed = 40, IsPayed = true, Comments = "Transferencia"
        }));
        // After the 40 payment is deleted, the remaining payment is short of the total, so the
        // invoice is no longer Paid.
        await Ok<string>(await Client.DeleteAsync($"api/ClientInvoicePaymentDelete/{first.Id}?loggedUserId={Admin}"));
        Assert.Single((await Client.GetFromJsonAsync<List<ClientInvoicePaymentListItem>>($"api/ClientInvoicePaymentList?clientInvoiceId={id}"))!);
        Assert.NotEqual(InvoiceStatusEnum.Paid, await Status(id));

        var report = await Client.GetFromJsonAsync<List<ClientInvoiceReportItemDto>>($"api/ClientInvoiceListReport?loggedUserId={Admin}");
        // Report rows come from the financial report lines (section 1 and 2), which this invoice has none of.
        Assert.DoesNotContain(report!, r => r.InvoiceId == id);
    }

    [Fact]
    public async Task DeliveredInvoiceIsSetPaidOnceItsPaymentDateIsKnown()
    {
        var id = await ApprovedInvoice();
        await Patch($"api/ClientInvoiceSentToClient?invoiceId={id}&sentToClientDate={DateTime.Today:yyyy-MM-dd}&loggedUserId={Admin}");
        // SetPayed is refused while the invoice has no payment date.
        var refused = await Refused(await Client.PatchAsync($"api/ClientInvoiceSetPayed/{id}?loggedUserId={Admin}", null));
        Assert.Equal("Debe especificar la fecha de pago de la factura", refused.Detail);

        // Recording the payment date and the complement file first makes SetPayed succeed.
        await Ok<string>(await Client.PatchAsJsonAsync($"api/ClientInvoiceUpdatePaymentInfo?loggedUserId={Admin}",
            new ClientInvoicePaymentData { InvoiceId = id, PaymentDate = DateTime.Today, PaymentComplementPdf = "c.pdf", PaymentComplementPdfFilePath = "x/c.pdf" }));
        await Patch($"api/ClientInvoiceSetPayed/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Paid, await Status(id));

        // PreviousStatus moves a Paid invoice back to Delivered.
        await Patch($"api/ClientInvoicePreviousStatus/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Delivered, await Status(id));
    }

    [Fact]
    public async Task CancellationIsRequestedApprovedAndTheInvoiceReissued()
    {
        // A quantity of 2 at the default amount of 100 gives a pre-tax amount of 200, which the
        // canceled-invoice list checks later.
        var id = await ApprovedInvoice(quantity: 2);
        // Cancellation goes CancelPending → CancelRequested (with the support email file) →
        // approved → Canceled (with the acknowledgment document).
        await Ok<string>(await Client.PatchAsJsonAsync($"api/ClientInvoiceCancelRequest?loggedUserId={Admin}", new ClientInvoiceCancelRequestData { InvoiceId = id, Comments = "Monto incorrecto" }));
        Assert.Equal(InvoiceStatusEnum.CancelPending, await Status(id));
        await Ok<string>(await Client.PatchAsJsonAsync($"api/ClientInvoiceCancellationSetRequested?loggedUserId={Admin}", new ClientInvoiceCancellationSetRequestedData { ClientInvoiceId = id, SupportEmailFile = "m.eml", SupportEmailFilePath = "x/m.eml" }));
        Assert.Equal(InvoiceStatusEnum.CancelRequested, await Status(id));
        await Patch($"api/ClientInvoiceCancellationSetApproved/{id}?loggedUserId={Admin}");
        await Ok<string>(await Client.PatchAsJsonAsync($"api/ClientInvoiceSetCanceled?loggedUserId={Admin}", new ClientInvoiceSetCanceledData { InvoiceId = id, CanceledDate = DateTime.Today, CanceledDocument = "acuse.pdf", CanceledDocumentFilePath = "x/acuse.pdf" }));
        var view = await Client.GetFromJsonAsync<ClientInvoiceShortView>($"api/ClientInvoiceShortViewById/{id}?returnOriginalInvoice=true");
        // StatusId is compared as a byte, together with the stored name of the cancellation
        // document.
        Assert.Equal(((byte)InvoiceStatusEnum.Canceled, "acuse.pdf"), (view!.StatusId, view.CanceledDocument));

        // Re-invoicing a canceled invoice returns a new invoice id in Draft.
        var reInvoice = await Ok<Dictionary<string, JsonElement>>(await Client.PatchAsync($"api/ClientInvoiceReInvoiceFromCanceled?canceledInvoiceId={id}&loggedUserId={Admin}", null));
        var newId = reInvoice["Id"].GetInt32();
        Assert.Equal(InvoiceStatusEnum.Draft, await Status(newId));
        // The new invoice lists the canceled one it replaces, with the pre-tax amount of 200.
        Assert.Contains((await Client.GetFromJsonAsync<List<ClientInvoiceCanceledListItem>>($"api/ClientInvoiceCanceledList/{newId}"))!, c => c.Id == id && c.Amount == 200m);
        // A canceled invoice can be re-invoiced only once; a second attempt is refused.
        var again = await Refused(await Client.PatchAsync($"api/ClientInvoiceReInvoiceFromCanceled?canceledInvoiceId={id}&loggedUserId={Admin}", null));
        Assert.Equal("La factura ya ha sido re-facturada previamente", again.Detail);

        // SetRequested moves the new draft to Requested.
        await Patch($"api/ClientInvoiceSetRequested/{newId}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.Requested, await Status(newId));
    }

    [Fact]
    public async Task CancellationWithAnOpenObservationIsRejected()
    {
        var id = await ApprovedInvoice();
        await Ok<string>(await Client.PatchAsJsonAsync($"api/ClientInvoiceCancelRequest?loggedUserId={Admin}", new ClientInvoiceCancelRequestData { InvoiceId = id, Comments = "Error" }));
        await Ok<string>(await Client.PostAsJsonAsync($"api/ClientInvoiceIssueCreate?clientInvoiceId={id}&loggedUserId={Admin}", new IssueCreateData { Description = "No procede" }));
        // With an observation recorded on the cancel-pending invoice, rejecting the cancellation
        // leaves it in CancelRejected.
        await Patch($"api/ClientInvoiceCancellationReject/{id}?loggedUserId={Admin}");
        Assert.Equal(InvoiceStatusEnum.CancelRejected, await Status(id));
    }

    [Fact]
    public async Task ClientRejectionReInvoiceAndCloneCreateNewInvoices()
    {
        var rejected = await ApprovedInvoice();
        await Patch($"api/ClientInvoiceSentToClient?invoiceId={rejected}&sentToClientDate={DateTime.Today:yyyy-MM-dd}&loggedUserId={Admin}");
        // A client rejection is posted for a delivered invoice and leaves that invoice in
        // InvoiceRejected.
        await Ok<string>(await Client.PostAsJsonAsync($"api/ClientInvoiceRejectInvoice?loggedUserId={Admin}", new ClientInvoiceCanceledData { ClientInvoiceId = rejected, Comments = "El cliente la rechazó", RequireCorrectByLeader = true }));
        Assert.Equal(InvoiceStatusEnum.InvoiceRejected, await Status(rejected));
        // Asking for the same id with returnOriginalInvoice=false returns a record in
        // RequestRejected instead of the original.
        var replacement = await Client.GetFromJsonAsync<ClientInvoiceShortView>($"api/ClientInvoiceShortViewById/{rejected}?returnOriginalInvoice=false");
        Assert.Equal((byte)InvoiceStatusEnum.RequestRejected, replacement!.StatusId);

        var approved = await ApprovedInvoice();
        // ReInvoice on an approved invoice puts the original in CancelPending and returns a new
        // Draft invoice id.
        var reInvoice = await Ok<Dictionary<string, JsonElement>>(await Client.PostAsJsonAsync($"api/ClientInvoiceReInvoice?loggedUserId={Admin}", new ClientInvoiceCancelRequestData { InvoiceId = approved, Comments = "Cambio de razón social" }));
        Assert.Equal(InvoiceStatusEnum.CancelPending, await Status(approved));
        Assert.Equal(InvoiceStatusEnum.Draft, await Status(reInvoice["Id"].GetInt32()));

        var clone = await Ok<Dictionary<string, JsonElement>>(await Client.PatchAsync($"api/ClientInvoiceClone?invoiceId={approved}&loggedUserId={Admin}", null));
        var cloneId = clone["Id"].GetInt32();
        Assert.Equal(InvoiceStatusEnum.Draft, await Status(cloneId));
        // The clone starts in Draft and has one line, matching the single line of the invoice it
        // was cloned from.
        Assert.Single((await Client.GetFromJsonAsync<List<ClientInvoiceDetailListItem>>($"api/ClientInvoiceDetailList?clientInvoiceMasterId={cloneId}"))!);
    }

    [Fact]
    public async Task FinancialReportShowsTheMarkupAndTotals()
    {
        var id = await CreateInvoice();
        // The markup goes in the query string as 0.15 and is read back as 0.15m.
        await Patch($"api/FinancialReportSection3Update?invoiceId={id}&description=Margen&markup=0.15&loggedUserId={Admin}");
        var section3 = await Client.GetFromJsonAsync<UseCasesDTOs.ClientInvoiceFinancialReport.Section3.FinancialReportSection3SelectData>($"api/FinancialReportSection3ByInvoice/{id}");
        // The description is upper-cased before comparing, so stored case does not matter.
        Assert.Equal(("MARGEN", 0.15m), (section3!.MarkupDescription?.ToUpper(), section3.MarkupValue));
        // The grand total endpoint returns a list of decimals, and the test only checks that it is
        // not empty.
        Assert.NotEmpty((await Client.GetFromJsonAsync<List<decimal>>($"api/FinancialReportGrandTotal?invoiceId={id}"))!);
        var report = await Client.GetFromJsonAsync<ClientInvoiceFinancialReport>($"api/ClientInvoiceFinancialReport/{id}");
        Assert.Equal(id, report!.Id);
        var invoiceReport = await Client.GetFromJsonAsync<ClientInvoiceReport>($"api/ClientInvoiceReport/{id}");
        Assert.NotNull(invoiceReport);
    }

    [Fact]
    public async Task StatusRulesAndUnknownIdsAreRefused()
    {
        var id = await CreateInvoice();
        // A fresh Requested invoice cannot be approved directly; it must first be sent with
        // PendingRequest.
        var wrongStatus = await Refused(await Client.PatchAsync($"api/ClientInvoiceApproveRequest/{id}?loggedUserId={Admin}", null));
        Assert.Equal(("Error al aprobar la solicitud de factura", "La solicitud de factura tiene un status que no permite la acción"), (wrongStatus.Title, wrongStatus.Detail));

        // 999 is used as a user id with no user behind it; the API answers with the use case's
        // message in Detail.
        var unknownUser = await Refused(await Client.PatchAsync($"api/ClientInvoicePendingRequest/{id}?loggedUserId=999", null));
        Assert.Equal("El usuario autenticado no es válido", unknownUser.Detail);

        // A missing invoice comes back as 400 with "El registro no existe", not as 404.
        var unknownInvoice = await Refused(await Client.GetAsync($"api/ClientInvoiceMasterById/999999?loggedUserId={Admin}"));
        Assert.Equal("El registro no existe", unknownInvoice.Detail);

        // The detail line has no Description, so the validator refuses it with the generic title.
        var invalid = await Refused(await Client.PostAsJsonAsync($"api/ClientInvoiceDetailCreate?loggedUserId={Admin}", new ClientInvoiceDetailCreateData { ClientInvoiceMasterId = id, Amount = 1, Quantity = 1 }));
        Assert.Equal("La solicitud no es válida", invalid.Title);
    }
}
