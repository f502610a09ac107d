/*
 * Tests the client-acceptance catalog endpoints over HTTP, using the client from the shared "api"
 * fixture. One test walks a record through create, both list endpoints, update, select and delete,
 * and expects descriptions to come back trimmed and upper-cased. The other expects a create for an
 * unknown logged user to be refused with 400 and the use case's message.
 */
using System.Net;
using System.Net.Http.Json;
using UseCasesDTOs._Common;
using UseCasesDTOs.ClientAcceptance;

namespace Telnelor.Tests;

[Collection("api")]
public class ClientAcceptanceTests(ApiFixture api)
{
    private const int Admin = ApiFixture.AdminUserId;

    [Fact]
    public async Task CreateListSelectUpdateDeleteRoundTrip()
    {
        var created = await api.Client.PostAsJsonAsync($"api/ClientAcceptanceCreate?loggedUserId={Admin}",
            new ClientAcceptanceCommonData { Description = "  Gerente de obra  " });
        created.EnsureSuccessStatusCode();

        var list = await api.Client.GetFromJsonAsync<List<ClientAcceptanceAdvancedListItem>>("api/ClientAcceptanceAdvancedList");
        // Single needs exactly one row with this text, so the new row is found by its normalized
        // form: "  Gerente de obra  " is expected as "GERENTE DE OBRA".
        var item = list!.Single(i => i.Description == "GERENTE DE OBRA");
        var simple = await api.Client.GetFromJsonAsync<List<GenericCatalog>>("api/ClientAcceptanceSimpleList");
        // The simple list returns generic catalog items that carry the same Id as the advanced
        // list row.
        Assert.Contains(simple!, i => i.Id == item.Id);

        var updated = await api.Client.PutAsJsonAsync($"api/ClientAcceptanceUpdate?loggedUserId={Admin}",
            new ClientAcceptanceUpdateData { Id = item.Id, Description = "Residente" });
        updated.EnsureSuccessStatusCode();
        var selected = await api.Client.GetFromJsonAsync<ClientAcceptanceSelectData>($"api/ClientAcceptanceSelectById/{item.Id}");
        // The update is normalized the same way: "Residente" comes back as "RESIDENTE".
        Assert.Equal("RESIDENTE", selected!.Description);

        (await api.Client.DeleteAsync($"api/ClientAcceptanceDelete/{item.Id}?loggedUserId={Admin}")).EnsureSuccessStatusCode();
        simple = await api.Client.GetFromJsonAsync<List<GenericCatalog>>("api/ClientAcceptanceSimpleList");
        // After the delete, the row is gone from the simple list.
        Assert.DoesNotContain(simple!, i => i.Id == item.Id);
    }

    [Fact]
    public async Task UnknownLoggedUserIsRefusedWithTheUseCaseMessage()
    {
        // 999999 is used as a user id that no user has.
        var response = await api.Client.PostAsJsonAsync("api/ClientAcceptanceCreate?loggedUserId=999999",
            new ClientAcceptanceCommonData { Description = "Nadie" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("El usuario autenticado no es válido", await response.Content.ReadAsStringAsync());
    }
}
