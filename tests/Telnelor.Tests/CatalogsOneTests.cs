/*
 * Drives the catalog and currency endpoints over HTTP on the shared test host and checks both
 * their answers and their side effects. Ok and Message require a 200 answer and read it as JSON or
 * as plain text. Refused requires a 400 answer and reads the ProblemDetails that
 * UseCaseExceptionFilter writes. The theory runs create, list, rename, select and delete for eight
 * id-and-description catalogs. The currency tests trace how an entered rate becomes the stored
 * UsdExchange and how history entries set the currency's current rate.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs._Common;
using UseCasesDTOs.CurrencyType;

namespace Telnelor.Tests;

/// <summary>
/// Catalogs I: client document types, client industries, client types, computer suppliers,
/// countries, regions, deregister types, employee benefits and currency types with their rates.
/// </summary>
[Collection("api")]
public class CatalogsOneTests(ApiFixture api)
{
    /// <summary>
    /// Query string fragment naming the acting user, which the create, update and delete endpoints
    /// read from loggedUserId.
    /// </summary>
    private static readonly string User = $"loggedUserId={ApiFixture.AdminUserId}";

    /// <summary>
    /// Appends six random digits so that Single can tell this test's row apart from others in the
    /// database the whole collection shares.
    /// </summary>
    private static string Unique(string text) => $"{text} {Random.Shared.Next(100000, 999999)}";

    private async Task<T> Ok<T>(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    private static async Task<string> Message(Task<HttpResponseMessage> call)
    {
        var response = await call;
        var text = await response.Content.ReadAsStringAsync();
        // Passing the body as the assertion message puts the server's text into the failure
        // whenever the status is not 200.
        Assert.True(response.StatusCode == HttpStatusCode.OK, text);
        return text;
    }

    private static async Task<ProblemDetails> Refused(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>
    /// Builds the camel-case JSON that the catalog endpoints read: description always, one
    /// catalog-specific field when given, and id only for updates. For example, Body("x", "abbrev",
    /// "ZZ", 7) gives {"description":"x","abbrev":"ZZ","id":7}.
    /// </summary>
    private static JsonObject Body(string description, string? field, object? value, int? id = null)
    {
        var body = new JsonObject { ["description"] = description };
        if (field != null) body[field] = JsonSerializer.SerializeToNode(value);
        if (id != null) body["id"] = id;
        return body;
    }

    /// <summary>
    /// Each row names the route prefix and the extra field that catalog's payload carries, or null
    /// when description is its only field.
    /// </summary>
    [Theory]
    [InlineData("ClientDocumentType", "required", true)]
    [InlineData("ClientIndustry", null, null)]
    [InlineData("ClientType", null, null)]
    [InlineData("ComputerSupplier", null, null)]
    [InlineData("Country", "abbrev", "ZZ")]
    [InlineData("Region", "shortDescription", "RG-T")]
    [InlineData("DeregisterType", null, null)]
    [InlineData("EmployeeBenefit", null, null)]
    public async Task CatalogRoundTrip(string catalog, string? field, object? value)
    {
        var description = Unique($"Prueba {catalog}");
        Assert.Equal("Se ha creado el registro correctamente",
            await Message(api.Client.PostAsJsonAsync($"api/{catalog}Create?{User}", Body(description, field, value))));

        // The server stores descriptions upper-cased, so the row is found by
        // description.ToUpper(); Single also fails if the create made two rows.
        var created = (await Ok<List<JsonObject>>(api.Client.GetAsync($"api/{catalog}AdvancedList")))
            .Single(i => (string?)i["description"] == description.ToUpper());
        // The id is taken from the advanced list because the create answer is only a message.
        var id = (int)created["id"]!;
        Assert.Contains(await Ok<List<GenericCatalog>>(api.Client.GetAsync($"api/{catalog}SimpleList")), i => i.Id == id);

        var renamed = Unique($"Cambio {catalog}");
        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PutAsJsonAsync($"api/{catalog}Update?{User}", Body(renamed, field, value, id))));
        var selected = await Ok<JsonObject>(api.Client.GetAsync($"api/{catalog}SelectById/{id}"));
        Assert.Equal(renamed.ToUpper(), (string?)selected["description"]);

        Assert.Equal("Se ha eliminado el registro correctamente",
            await Message(api.Client.DeleteAsync($"api/{catalog}Delete/{id}?{User}")));
        // After the delete, the row leaves the advanced list and SelectById answers 400 with "El
        // registro no existe" rather than 404.
        Assert.DoesNotContain(await Ok<List<JsonObject>>(api.Client.GetAsync($"api/{catalog}AdvancedList")), i => (int)i["id"]! == id);
        var gone = await Refused(api.Client.GetAsync($"api/{catalog}SelectById/{id}"));
        Assert.Equal("El registro no existe", gone.Detail);
    }

    [Fact]
    public async Task UnknownUserCannotCreate()
    {
        // A user id with no user behind it makes the use case throw, and the filter turns that
        // into a 400 carrying the exception's Title and Detail.
        var problem = await Refused(api.Client.PostAsJsonAsync("api/ClientTypeCreate?loggedUserId=9999", Body("Sin usuario", null, null)));
        Assert.Equal("Error al crear un nuevo registro", problem.Title);
        Assert.Equal("El usuario autenticado no es válido", problem.Detail);
    }

    [Fact]
    public async Task EmptyDescriptionIsRefusedByTheValidator()
    {
        // An empty description fails validation, so Title is the filter's fixed text and Detail
        // joins every error message; Contains allows for other messages alongside it.
        var problem = await Refused(api.Client.PostAsJsonAsync($"api/EmployeeBenefitCreate?{User}", Body("", null, null)));
        Assert.Equal("La solicitud no es válida", problem.Title);
        Assert.Contains("Debe especificar la descripción", problem.Detail);
    }

    /// <summary>
    /// Creates a currency through the API and then finds it by its upper-cased code, since the
    /// create answer carries no id.
    /// </summary>
    private async Task<CurrencyTypeAdvancedListItem> CreateCurrency(string code, decimal usdExchange)
    {
        var description = Unique("Moneda");
        await Message(api.Client.PostAsJsonAsync($"api/CurrencyTypeCreate?{User}",
            new CurrencyTypeCreateData { Description = description, ShortDescription = code, UsdExchange = usdExchange }));
        return (await Ok<List<CurrencyTypeAdvancedListItem>>(api.Client.GetAsync("api/CurrencyTypeAdvancedList")))
            .Single(c => c.ShortDescription == code.ToUpper());
    }

    [Fact]
    public async Task CurrencyTypeRoundTrip()
    {
        var currency = await CreateCurrency("q" + Random.Shared.Next(10, 99), 20m);
        // The stored UsdExchange is the inverse of the entered rate: 20 gives 1 / 20 = 0.05, while
        // the simple list's UsdExchangeRate still shows the entered 20.
        Assert.Equal(0.05m, currency.UsdExchange);
        Assert.Contains(await Ok<List<CurrencyTypeSimpleListItem>>(api.Client.GetAsync("api/CurrencyTypeSimpleList")),
            c => c.Id == currency.Id && c.UsdExchangeRate == 20m);

        var renamed = Unique("Moneda nueva");
        await Message(api.Client.PutAsJsonAsync($"api/CurrencyTypeUpdate?{User}",
            new CurrencyTypeUpdateData { Id = currency.Id, Description = renamed, ShortDescription = currency.ShortDescription, UsdExchange = 20m }));
        // A single currency is read through the CurrencyTypeById route, not the SelectById form
        // that the other catalogs use.
        var selected = await Ok<CurrencyTypeSelectData>(api.Client.GetAsync($"api/CurrencyTypeById/{currency.Id}"));
        Assert.Equal(renamed.ToUpper(), selected.Description);

        await Message(api.Client.DeleteAsync($"api/CurrencyTypeDelete/{currency.Id}?{User}"));
        Assert.DoesNotContain(await Ok<List<CurrencyTypeAdvancedListItem>>(api.Client.GetAsync("api/CurrencyTypeAdvancedList")),
            c => c.Id == currency.Id);
    }

    [Fact]
    public async Task BaseCurrenciesCannotBeDeleted()
    {
        // Deleting currency id 1 is refused with its own message rather than a missing-record one.
        var problem = await Refused(api.Client.DeleteAsync($"api/CurrencyTypeDelete/1?{User}"));
        Assert.Equal("No está permitido eliminar esta moneda", problem.Detail);
    }

    [Fact]
    public async Task CurrencyCodeMustBeUnique()
    {
        // Relies on a currency with the code MXN already being in the fresh database; lower-case
        // "mxn" still clashes with it.
        var problem = await Refused(api.Client.PostAsJsonAsync($"api/CurrencyTypeCreate?{User}",
            new CurrencyTypeCreateData { Description = Unique("Otro peso"), ShortDescription = "mxn", UsdExchange = 1m }));
        Assert.Equal("Existe un registro con la misma descripción corta", problem.Detail);
    }

    [Fact]
    public async Task CurrencyRateHistoryRoundTrip()
    {
        var code = "W" + Random.Shared.Next(10, 99);
        var currency = await CreateCurrency(code, 20m);
        // Creating a currency writes exactly one history entry, whose Action text begins with
        // "Creado por".
        var first = Assert.Single(await Ok<List<CurrencyTypeAdvancedListItem>>(api.Client.GetAsync($"api/CurrencyTypeHistoryList?currencyCode={code}")));
        Assert.StartsWith("Creado por", first.Action);

        // A rate for a later day becomes the currency's current rate.
        await Message(api.Client.PostAsJsonAsync($"api/CurrencyTypeHistoryCreate?{User}",
            new CurrencyTypeHistoryCreateData { CurrencyTypeId = currency.Id, LastUpdated = DateTime.Today.AddDays(1), UsdExchange = 25m }));
        // The entry dated tomorrow is now the latest, so the currency takes its rate inverted: 1 /
        // 25 = 0.04.
        Assert.Equal(0.04m, (await Ok<CurrencyTypeSelectData>(api.Client.GetAsync($"api/CurrencyTypeById/{currency.Id}"))).UsdExchange);
        var history = await Ok<List<CurrencyTypeAdvancedListItem>>(api.Client.GetAsync($"api/CurrencyTypeHistoryList?currencyCode={code}"));
        // The history list comes newest first, with the new entry at index 0 and the creation
        // entry at index 1.
        Assert.Equal(2, history.Count);
        Assert.Equal(first.Id, history[1].Id);

        // Moves the creation entry to today with a rate of 50, so its own stored rate becomes 1 /
        // 50 = 0.02; this route takes POST, not PUT.
        await Message(api.Client.PostAsJsonAsync($"api/CurrencyTypeHistoryUpdate?{User}",
            new CurrencyTypeHistoryUpdateData { Id = first.Id, CurrencyTypeId = currency.Id, LastUpdated = DateTime.Today, UsdExchange = 50m }));
        Assert.Equal(0.02m, (await Ok<CurrencyTypeSelectData>(api.Client.GetAsync($"api/CurrencyTypeHistoryById/{first.Id}"))).UsdExchange);
        // Filters the event log to this history entry and today's date, and expects the update to
        // be logged with EventType "Modificado".
        var logs = await Ok<UseCasesDTOs.LogEvent.LogEventPageItem>(api.Client.GetAsync(
            $"api/LogEventListFilteredPaged?entityType=41&entityId={first.Id}&startDate={DateTime.Now:yyyy-MM-dd}&endDate={DateTime.Now:yyyy-MM-dd}&currentPage=1&pageSize=50"));
        Assert.Equal("Modificado", logs.Logs.Single(l => l.EventSummary == "Se ha actualizado un histórico de tipo de moneda").EventType);
        // A new rate on the current entry's own day becomes the currency's rate as well.
        await Message(api.Client.PostAsJsonAsync($"api/CurrencyTypeHistoryUpdate?{User}",
            new CurrencyTypeHistoryUpdateData { Id = history[0].Id, CurrencyTypeId = currency.Id, LastUpdated = DateTime.Today.AddDays(1), UsdExchange = 40m }));
        // Re-rating the newest entry at 40 while keeping tomorrow's date changes the currency to 1
        // / 40 = 0.025.
        Assert.Equal(0.025m, (await Ok<CurrencyTypeSelectData>(api.Client.GetAsync($"api/CurrencyTypeById/{currency.Id}"))).UsdExchange);

        // Deleting the creation entry leaves one entry, and deleting that remaining one is
        // refused.
        await Message(api.Client.DeleteAsync($"api/CurrencyTypeHistoryDelete/{first.Id}?{User}"));
        var last = Assert.Single(await Ok<List<CurrencyTypeAdvancedListItem>>(api.Client.GetAsync($"api/CurrencyTypeHistoryList?currencyCode={code}")));
        var problem = await Refused(api.Client.DeleteAsync($"api/CurrencyTypeHistoryDelete/{last.Id}?{User}"));
        Assert.Equal("No se puede eliminar el último registro", problem.Detail);
    }
}
