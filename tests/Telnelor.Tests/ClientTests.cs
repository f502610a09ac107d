/*
 * Tests the client, client business and client document endpoints and their review workflows over
 * HTTP. The Create helpers post a record and read "Id" from the JSON object returned; a document
 * needs a business, which needs a client, so tests chain them. Patch only sends the request, and
 * callers wrap it in Ok or AssertRefused. AssertRefused expects 400 and searches title and detail
 * together, so a message matches in either field. Statuses come back as Spanish text and names as
 * upper-cased text, and the asserts compare them as returned.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using UseCasesDTOs.Client;
using UseCasesDTOs.ClientBusiness;
using UseCasesDTOs.ClientDocument;

namespace Telnelor.Tests;

[Collection("api")]
public class ClientTests(ApiFixture api)
{
    private const int Admin = ApiFixture.AdminUserId;
    private HttpClient Http => api.Client;

    private async Task<int> CreateClient(string name)
    {
        var response = await Http.PostAsJsonAsync($"api/ClientCreate?loggedUserId={Admin}", new ClientDto { Name = name });
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<Dictionary<string, JsonElement>>())!["Id"].GetInt32();
    }

    private async Task<int> CreateBusiness(int clientId, string name, string rfc)
    {
        // Every business gets a fixed address with CountryId 1; only the name and RFC change
        // between tests.
        var response = await Http.PostAsJsonAsync($"api/ClientBusCreate?loggedUserId={Admin}", new ClientBusinessCreateData
        {
            ClientId = clientId, Name = name, RFC = rfc, Description = "Oficinas",
            Address = new() { Street = "Reforma", Ext = "10", City = "CDMX", State = "CDMX", ZipCode = "06600", CountryId = 1 }
        });
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<Dictionary<string, JsonElement>>())!["Id"].GetInt32();
    }

    private async Task<int> CreateDocument(int businessId, string fileName)
    {
        // Documents are created with type 1, which the listing test shows as "ACTA CONSTITUTIVA".
        var response = await Http.PostAsJsonAsync($"api/ClientDocumentCreate?loggedUserId={Admin}", new ClientDocumentCreateData
        {
            ClientBusinessId = businessId, DocumentTypeId = 1, FileName = fileName, FilePath = "docs/" + fileName
        });
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<Dictionary<string, JsonElement>>())!["Id"].GetInt32();
    }

    private async Task Ok(HttpResponseMessage response) =>
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());

    private Task<HttpResponseMessage> Patch(string url) => Http.PatchAsync(url, null);

    private static async Task AssertRefused(HttpResponseMessage response, string message)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        var problem = await response.Content.ReadFromJsonAsync<JsonElement>();
        // GetProperty throws if "title" or "detail" is missing, so both must be in the problem
        // body. Joining them with a space lets the expected text be found in either one.
        Assert.Contains(message, problem.GetProperty("title").GetString() + " " + problem.GetProperty("detail").GetString());
    }

    [Fact]
    public async Task ClientCreateListSelectUpdateDelete()
    {
        int id = await CreateClient("Acme Flow");

        // The name is expected upper-cased in the simple list.
        Assert.Contains(await Http.GetFromJsonAsync<List<ClientSimpleListItem>>("api/ClientSimpleList"), c => c.Id == id && c.Name == "ACME FLOW");
        var row = (await Http.GetFromJsonAsync<List<ClientAdvancedListItem>>("api/ClientAdvancedList"))!.Single(c => c.Id == id);
        // A new client is listed as "Activo".
        Assert.Equal("Activo", row.Status);

        await Ok(await Http.PutAsJsonAsync($"api/ClientUpdate?loggedUserId={Admin}", new ClientDto { Id = id, Name = "Acme Renamed", PreviouslyWithCW = true }));
        var selected = await Http.GetFromJsonAsync<ClientSelect>($"api/ClientSelectById/{id}");
        Assert.Equal("ACME RENAMED", selected!.Name);
        Assert.True(selected.PreviouslyWithCW);

        // The client is deleted with a PATCH. Afterwards it is gone from the advanced list, and
        // selecting it is refused with "El registro no existe".
        await Ok(await Patch($"api/ClientDelete/{id}?loggedUserId={Admin}"));
        Assert.DoesNotContain(await Http.GetFromJsonAsync<List<ClientAdvancedListItem>>("api/ClientAdvancedList"), c => c.Id == id);
        await AssertRefused(await Http.GetAsync($"api/ClientSelectById/{id}"), "El registro no existe");
    }

    [Fact]
    public async Task ClientSetInactiveThenActive()
    {
        int id = await CreateClient("Acme Status");

        // The notes are URL-encoded in the query string (%20 for the space). An inactive client
        // drops out of the simple list, and the notes are kept upper-cased.
        await Ok(await Patch($"api/ClientSetInactive/{id}?notes=Sin%20contrato&loggedUserId={Admin}"));
        Assert.DoesNotContain(await Http.GetFromJsonAsync<List<ClientSimpleListItem>>("api/ClientSimpleList"), c => c.Id == id);
        var selected = await Http.GetFromJsonAsync<ClientSelect>($"api/ClientSelectById/{id}");
        Assert.Equal("Inactivo", selected!.Status);
        Assert.Contains("SIN CONTRATO", selected.Notes);

        await Ok(await Patch($"api/ClientSetActive/{id}?loggedUserId={Admin}"));
        // Reactivating puts the client back in the simple list.
        Assert.Contains(await Http.GetFromJsonAsync<List<ClientSimpleListItem>>("api/ClientSimpleList"), c => c.Id == id);
    }

    [Fact]
    public async Task ClientBusinessCreateListSelectUpdateDelete()
    {
        int clientId = await CreateClient("Acme Business");
        int id = await CreateBusiness(clientId, "Acme Norte", "ANO010101AAA");

        // Single works because this new client has one business, and a new business is
        // "Pendiente".
        var row = (await Http.GetFromJsonAsync<List<ClientBusinessAdvancedListItem>>($"api/ClientBusAdvancedListByClient/{clientId}"))!.Single();
        Assert.Equal(("ACME NORTE", "Pendiente"), (row.Name, row.Status));
        // The client simple list has an entry carrying the business id, whose LargeName reads
        // "CLIENT (BUSINESS)" upper-cased.
        Assert.Contains(await Http.GetFromJsonAsync<List<ClientSimpleListItem>>("api/ClientSimpleList"), c => c.Id == id && c.LargeName == "ACME BUSINESS (ACME NORTE)");

        await Ok(await Http.PutAsJsonAsync($"api/ClientBusUpdate?loggedUserId={Admin}", new ClientBusinessUpdateData
        {
            Id = id, Name = "Acme Sur", RFC = "ASU010101AAA", Description = "Planta",
            Address = new() { Street = "Juarez", Ext = "5", City = "Monterrey", State = "NL", ZipCode = "64000", CountryId = 1 }
        }));
        var selected = await Http.GetFromJsonAsync<ClientBusinessSelect>($"api/ClientBusSelectById/{id}");
        // The update replaces name, RFC, description and address, and the text fields apart from
        // RFC come back upper-cased.
        Assert.Equal(("ACME SUR", "ASU010101AAA", "MONTERREY", "PLANTA"), (selected!.Name, selected.RFC, selected.Address!.City, selected.Description));

        await Ok(await Patch($"api/ClientBusinessDelete/{id}?loggedUserId={Admin}"));
        var client = await Http.GetFromJsonAsync<ClientSelect>($"api/ClientSelectById/{clientId}");
        // After the business is deleted, the client's ClientBusiness collection is empty.
        Assert.Empty(client!.ClientBusiness);
    }

    [Fact]
    public async Task ClientBusinessApprovalFlow()
    {
        int clientId = await CreateClient("Acme Approval");
        int id = await CreateBusiness(clientId, "Acme Aprobada", "AAP010101AAA");

        // Without documents the business cannot be sent for approval.
        await AssertRefused(await Patch($"api/ClientBusinessForApproval/{id}?loggedUserId={Admin}"), "No ha definido documento a la razón social");
        // With one document on file, the approval path below becomes available.
        await CreateDocument(id, "acta.pdf");

        // A pending business can be rejected; the notes are kept upper-cased and the status
        // becomes "Rechazado".
        await Ok(await Patch($"api/ClientBusinessReject/{id}?notes=Falta%20firma&loggedUserId={Admin}"));
        var selected = await Http.GetFromJsonAsync<ClientBusinessSelect>($"api/ClientBusSelectById/{id}");
        Assert.Equal("Rechazado", selected!.Status);
        Assert.Contains("FALTA FIRMA", selected.Notes);

        // ForApproval moves a rejected business back to "Pendiente".
        await Ok(await Patch($"api/ClientBusinessForApproval/{id}?loggedUserId={Admin}"));
        Assert.Equal("Pendiente", (await Http.GetFromJsonAsync<ClientBusinessSelect>($"api/ClientBusSelectById/{id}"))!.Status);
        // A pending business is not offered in the per-client simple list.
        Assert.Empty(await Http.GetFromJsonAsync<List<ClientBusinessSimpleListItem>>($"api/ClientBusSimpleListByClient/{clientId}"));

        // After approval the business is in both simple lists, with FullName combining client and
        // business names.
        await Ok(await Patch($"api/ClientBusinessApprove/{id}?loggedUserId={Admin}"));
        Assert.Contains(await Http.GetFromJsonAsync<List<ClientBusinessSimpleListItem>>($"api/ClientBusSimpleListByClient/{clientId}"), b => b.Id == id && b.FullName == "ACME APPROVAL (ACME APROBADA)");
        Assert.Contains(await Http.GetFromJsonAsync<List<ClientBusinessSimpleListItem>>("api/ClientBusinessSimpleList"), b => b.Id == id);

        // An inactive business drops out of the global simple list.
        await Ok(await Patch($"api/ClientBusinessSetInactive/{id}?notes=Cerrada&loggedUserId={Admin}"));
        Assert.DoesNotContain(await Http.GetFromJsonAsync<List<ClientBusinessSimpleListItem>>("api/ClientBusinessSimpleList"), b => b.Id == id);
        Assert.Equal("Inactivo", (await Http.GetFromJsonAsync<ClientBusinessSelect>($"api/ClientBusSelectById/{id}"))!.Status);

        await Ok(await Patch($"api/ClientBusinessSetActive/{id}?loggedUserId={Admin}"));
        Assert.Equal("Activo", (await Http.GetFromJsonAsync<ClientBusinessSelect>($"api/ClientBusSelectById/{id}"))!.Status);
    }

    [Fact]
    public async Task ClientDocumentCreateReviewUpdateDelete()
    {
        int businessId = await CreateBusiness(await CreateClient("Acme Documents"), "Acme Docs", "ADO010101AAA");
        int id = await CreateDocument(businessId, "poder.pdf");

        var row = (await Http.GetFromJsonAsync<List<ClientDocumentAdvancedListItem>>($"api/ClientDocumentAdvancedList?clientBusinessId={businessId}"))!.Single();
        // A new document is "Pendiente" and keeps its file name as sent, while the type name comes
        // back upper-cased.
        Assert.Equal((id, "poder.pdf", "ACTA CONSTITUTIVA", "Pendiente"), (row.Id, row.FileName, row.DocumentType, row.Status));

        await Ok(await Patch($"api/ClientDocumentReject/{id}?notes=Ilegible&loggedUserId={Admin}"));
        var selected = await Http.GetFromJsonAsync<ClientDocumentSelect>($"api/ClientDocumentById/{id}");
        Assert.Equal("Rechazado", selected!.Status);
        Assert.Contains("ILEGIBLE", selected.Notes);

        // Editing the document changes its type to 2 ("PODER NOTARIAL") and returns it to
        // "Pendiente".
        await Ok(await Http.PutAsJsonAsync($"api/ClientDocumentUpdate?loggedUserId={Admin}", new ClientDocumentUpdateData
        {
            Id = id, DocumentTypeId = 2, FileName = "poder2.pdf", FilePath = "docs/poder2.pdf", Description = "Notariado"
        }));
        selected = await Http.GetFromJsonAsync<ClientDocumentSelect>($"api/ClientDocumentById/{id}");
        Assert.Equal(("poder2.pdf", "PODER NOTARIAL", "NOTARIADO", "Pendiente"), (selected!.FileName, selected.DocumentType, selected.Description, selected.Status));

        await Ok(await Patch($"api/ClientDocumentApprove/{id}?loggedUserId={Admin}"));
        selected = await Http.GetFromJsonAsync<ClientDocumentSelect>($"api/ClientDocumentById/{id}");
        // Approval marks the document "Revisado" and clears its notes to an empty string.
        Assert.Equal(("Revisado", ""), (selected!.Status, selected.Notes));

        await Ok(await Http.DeleteAsync($"api/ClientDocumentDelete/{id}?loggedUserId={Admin}"));
        // After the delete, the business has no documents listed.
        Assert.Empty(await Http.GetFromJsonAsync<List<ClientDocumentAdvancedListItem>>($"api/ClientDocumentAdvancedList?clientBusinessId={businessId}"));
    }

    [Fact]
    public async Task ClientDocumentForApprovalMovesRejectedBackToReview()
    {
        int businessId = await CreateBusiness(await CreateClient("Acme Review"), "Acme Revision", "ARE010101AAA");
        int id = await CreateDocument(businessId, "rfc.pdf");
        await Ok(await Patch($"api/ClientDocumentReject/{id}?notes=Vencido&loggedUserId={Admin}"));

        // ForApproval sends a rejected document back to "Pendiente".
        await Ok(await Patch($"api/ClientDocumentForApproval/{id}?loggedUserId={Admin}"));

        Assert.Equal("Pendiente", (await Http.GetFromJsonAsync<ClientDocumentSelect>($"api/ClientDocumentById/{id}"))!.Status);
    }

    [Fact]
    public async Task UnknownLoggedUserIsRefused() =>
        await AssertRefused(await Http.PostAsJsonAsync("api/ClientCreate?loggedUserId=999", new ClientDto { Name = "Nobody Client" }),
            "El usuario registrado no existe");

    [Fact]
    public async Task ClientWithoutNameIsRefusedByTheValidator() =>
        await AssertRefused(await Http.PostAsJsonAsync($"api/ClientCreate?loggedUserId={Admin}", new ClientDto { Name = "" }),
            "Debe especificar el nombre del cliente");

    [Fact]
    public async Task DuplicateClientNameIsRefused()
    {
        await CreateClient("Acme Twin");
        // The duplicate check ignores surrounding spaces: " Acme Twin " clashes with "Acme Twin".
        await AssertRefused(await Http.PostAsJsonAsync($"api/ClientCreate?loggedUserId={Admin}", new ClientDto { Name = " Acme Twin " }),
            "Existe un cliente con el nombre especificado");
    }

    [Fact]
    public async Task DuplicateBusinessRfcIsRefused()
    {
        int clientId = await CreateClient("Acme Rfc");
        await CreateBusiness(clientId, "Acme Uno", "AUN010101AAA");
        var response = await Http.PostAsJsonAsync($"api/ClientBusCreate?loggedUserId={Admin}", new ClientBusinessCreateData
        {
            ClientId = clientId, Name = "Acme Dos", RFC = "aun010101aaa",
            Address = new() { Street = "X", Ext = "1", City = "C", State = "S", ZipCode = "1", CountryId = 1 }
        });
        await AssertRefused(response, "Existe un registro previo con el nombre o RFC proporcionado.");
    }

    [Fact]
    public async Task DocumentWithUnknownTypeIsRefused()
    {
        int businessId = await CreateBusiness(await CreateClient("Acme Type"), "Acme Tipo", "ATI010101AAA");
        // 999 is used as a document type id that does not exist.
        var response = await Http.PostAsJsonAsync($"api/ClientDocumentCreate?loggedUserId={Admin}", new ClientDocumentCreateData
        {
            ClientBusinessId = businessId, DocumentTypeId = 999, FileName = "x.pdf", FilePath = "docs/x.pdf"
        });
        await AssertRefused(response, "El tipo de documento no es válido");
    }
}
