/*
 * Exercises the supplier API end to end over the fixture's HTTP client. Each test creates its own
 * suppliers through SupplierCreate, then drives the list, by-id, update, delete, activation,
 * evaluation and legal-document endpoints, checking both the JSON fields and the Spanish messages
 * returned. Three small wrappers check the expected status first (200 for Ok and Message, 400 for
 * Refused) and only then read the body as JSON, plain text or ProblemDetails, so a wrong status
 * fails before any parsing. SupplierBody builds the payload shared by create and update, and
 * random letters, digits and a GUID make each payload's RFC and internal id differ from call to
 * call.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;

namespace Telnelor.Tests;

/// <summary>
/// Suppliers, supplier evaluations and supplier legal documents.
/// </summary>
[Collection("api")]
public class SupplierTests(ApiFixture api)
{
    /// <summary>
    /// Appended to each create, update, delete and patch URL, so the calls act as the fixture's
    /// admin user; CreateRefusesUnknownUserAndTakenInternalId passes an unknown id instead and
    /// expects a refusal.
    /// </summary>
    private static readonly string User = $"loggedUserId={ApiFixture.AdminUserId}";

    /// <summary>
    /// Returns 100 to 998, because the upper bound of Random.Next is exclusive, so it always yields
    /// exactly three digits for display names and the RFC tail.
    /// </summary>
    private static int Number() => Random.Shared.Next(100, 999);

    /// <summary>
    /// Each character is 'A' offset by 0 to 25, giving three random capital letters that open the
    /// RFC in SupplierBody.
    /// </summary>
    private static string Letters() => string.Concat(Enumerable.Range(0, 3).Select(_ => (char)('A' + Random.Shared.Next(26))));

    /// <summary>
    /// Takes the pending call rather than a response, so callers can wrap the client call inline;
    /// the status assertion runs before the body is deserialized as T.
    /// </summary>
    private static async Task<T> Ok<T>(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    /// <summary>
    /// Same status check as Ok, but returns the raw body text, because update, delete and
    /// activation endpoints answer with a bare message string that the tests compare exactly.
    /// </summary>
    private static async Task<string> Message(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Expects 400 and reads the ProblemDetails body, whose Title names the failed operation and
    /// Detail the reason, as the assertions on both fields show.
    /// </summary>
    private static async Task<ProblemDetails> Refused(Task<HttpResponseMessage> call)
    {
        var response = await call;
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>
    /// A Mexican supplier (country 1) with a well-formed, unique RFC and internal id.
    /// </summary>
    private static JsonObject SupplierBody(string name, int documentsId = 3, int? id = null)
    {
        // The same three-digit number ends the RFC: letters QWE and 457 give QWE010203457, twelve
        // characters in all.
        var n = Number();
        // The internal id carries a 32-hex-digit GUID, so it differs from call to call;
        // documentsId defaults to 3, which the round-trip test sees listed as SI.
        var body = new JsonObject
        {
            ["name"] = name,
            ["businessName"] = $"{name} SA de CV",
            ["rfc"] = $"{Letters()}010203{n}",
            ["address"] = new JsonObject
            {
                ["street"] = "Reforma", ["ext"] = "10", ["city"] = "CDMX", ["state"] = "CDMX",
                ["countryId"] = 1, ["zipCode"] = "06600"
            },
            ["supplierCategoryId"] = 2,
            ["internalId"] = $"PRV-{Guid.NewGuid():N}",
            ["contact"] = new JsonObject { ["name"] = "Ana", ["email"] = "ana@example.com" },
            ["legalRepresentative"] = new JsonObject { ["name"] = "Luis Pérez" },
            ["taxpayerTypeId"] = 2,
            ["documentsId"] = documentsId,
            ["documentsLastUpdated"] = "2024-05-01T00:00:00",
            ["repseId"] = 2,
            ["registeredInAccounting"] = true
        };
        // Only updates pass an id; create payloads leave the key out entirely rather than sending
        // null.
        if (id != null) body["id"] = id;
        return body;
    }

    private async Task<int> CreateSupplier(string name, int documentsId = 3)
    {
        // The response uses PascalCase keys Message and Id, while list rows use a lowercase id,
        // and JsonObject lookups are case-sensitive, so each key must be spelled as the server
        // writes it.
        var created = await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/SupplierCreate?{User}", SupplierBody(name, documentsId)));
        Assert.Equal("Se ha registrado el proveedor correctamente", (string?)created["Message"]);
        return (int)created["Id"]!;
    }

    /// <summary>
    /// Unfiltered simple list, used to see whether a supplier is currently visible after delete,
    /// deactivation and reactivation.
    /// </summary>
    private async Task<List<JsonObject>> SimpleList() => await Ok<List<JsonObject>>(api.Client.GetAsync("api/SupplierSimpleList"));

    [Fact]
    public async Task SupplierRoundTrip()
    {
        var name = $"Proveedor {Number()}";
        var id = await CreateSupplier(name);

        // Single fails if the id is missing or repeated, so it also proves the new row appears
        // exactly once.
        var row = (await Ok<List<JsonObject>>(api.Client.GetAsync("api/SupplierAdvancedList"))).Single(s => (int)s["id"]! == id);
        // Names come back upper-cased: the advanced list carries the trade name, the simple list
        // the business name built as the name plus SA de CV.
        Assert.Equal(name.ToUpper(), (string?)row["name"]);
        Assert.Equal("DISEÑO", (string?)row["category"]);
        Assert.Equal("SI", (string?)row["documents"]);
        Assert.Contains(await SimpleList(), s => (int)s["id"]! == id && (string?)s["name"] == $"{name} SA de CV".ToUpper());

        var selected = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierById/{id}"));
        Assert.Equal("MÉXICO", (string?)selected["address"]!["country"]);
        Assert.Equal("LUIS PÉREZ", (string?)selected["legalRepresentative"]!["name"]);
        // documentsLastUpdated is present while documents are complete.
        Assert.NotNull(selected["documentsLastUpdated"]);

        var renamed = $"Cambio {Number()}";
        // Same id with documentsId 2 and a new random RFC and internal id, plus a note on the
        // missing paperwork.
        var update = SupplierBody(renamed, documentsId: 2, id: id);
        update["documentsIncompleteNotes"] = "Falta acta";
        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PutAsJsonAsync($"api/SupplierUpdate?{User}", update)));
        selected = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierById/{id}"));
        Assert.Equal(renamed.ToUpper(), (string?)selected["name"]);
        Assert.Equal("INCOMPLETO", (string?)selected["documents"]);
        Assert.Equal("FALTA ACTA", (string?)selected["documentsIncompleteNotes"]);
        // The update body still sends documentsLastUpdated, yet the test expects it null once the
        // documents are marked incomplete.
        Assert.Null(selected["documentsLastUpdated"]);

        Assert.Equal("Se ha eliminado el registro correctamente",
            await Message(api.Client.DeleteAsync($"api/SupplierDelete/{id}?{User}")));
        Assert.DoesNotContain(await SimpleList(), s => (int)s["id"]! == id);
        // A second delete of the same id is refused as not existing, although the row itself stays
        // in the table, as RequestDocumentsUpdateFlagsSuppliersWithoutDocuments reads a deleted
        // supplier back.
        var again = await Refused(api.Client.DeleteAsync($"api/SupplierDelete/{id}?{User}"));
        Assert.Equal("Error al eliminar el proveedor", again.Title);
        Assert.Equal("El registro no existe", again.Detail);
    }

    [Fact]
    public async Task SupplierSetInactiveAndActive()
    {
        var id = await CreateSupplier($"Proveedor {Number()}");

        // PATCH with no body; the route id is the only input.
        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PatchAsync($"api/SupplierSetInactive/{id}?{User}", null)));
        Assert.DoesNotContain(await SimpleList(), s => (int)s["id"]! == id);
        Assert.DoesNotContain(await Ok<List<JsonObject>>(api.Client.GetAsync("api/SupplierAdvancedList")), s => (int)s["id"]! == id);
        // An inactive supplier vanishes from both lists, and by-id refuses it with the same
        // not-exists detail used for deleted records.
        var hidden = await Refused(api.Client.GetAsync($"api/SupplierById/{id}"));
        Assert.Equal("Error al consultar el proveedor", hidden.Title);
        Assert.Equal("El registro no existe", hidden.Detail);

        // An inactive supplier takes no new evaluations.
        var evaluation = new { supplierId = id, projectName = "Obra", availability = 1 };
        var refused = await Refused(api.Client.PostAsJsonAsync($"api/SupplierEvaluationCreate?{User}", evaluation));
        Assert.Equal("El proveedor no es válido", refused.Detail);

        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PatchAsync($"api/SupplierSetActive/{id}?{User}", null)));
        // Reactivation returns it to the simple list; the advanced list and by-id are not
        // rechecked here.
        Assert.Contains(await SimpleList(), s => (int)s["id"]! == id);
    }

    [Fact]
    public async Task RequestDocumentsUpdateFlagsSuppliersWithoutDocuments()
    {
        // Three suppliers cover the cases: documentsId 1 should be flagged, 3 left alone, and a
        // deleted one with 1 skipped.
        var pending = await CreateSupplier($"Proveedor {Number()}", documentsId: 1);
        var complete = await CreateSupplier($"Proveedor {Number()}", documentsId: 3);
        var deleted = await CreateSupplier($"Proveedor {Number()}", documentsId: 1);
        await Message(api.Client.DeleteAsync($"api/SupplierDelete/{deleted}?{User}"));

        // One bulk call with no body; the assertions below show which suppliers it changed.
        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PatchAsync($"api/SupplierRequestDocumentsUpdate?{User}", null)));

        var flagged = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierById/{pending}"));
        Assert.Equal("INCOMPLETO", (string?)flagged["documents"]);
        Assert.Equal("ACTUALIZAR EXPEDIENTE CON NUEVOS REQUERIMIENTOS", (string?)flagged["documentsIncompleteNotes"]);
        var untouched = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierById/{complete}"));
        Assert.Equal("SI", (string?)untouched["documents"]);
        // The deleted supplier is read through a fresh database context rather than the API;
        // Single also proves the row survived the delete.
        using var db = ApiFixture.NewContext();
        Assert.Null(db.Suppliers.Single(s => s.Id == deleted).IncompleteDocumentsNotes);
    }

    [Fact]
    public async Task EvaluationRoundTrip()
    {
        var name = $"Proveedor {Number()}";
        var supplierId = await CreateSupplier(name);

        // Seven ratings, five at 2 and two at 1, which the list reports as a score of 12.
        var body = new JsonObject
        {
            ["supplierId"] = supplierId, ["projectName"] = "Torre Norte", ["location"] = "Monterrey",
            ["projectClosedDate"] = "2024-03-15T10:30:00",
            ["availability"] = 2, ["quality"] = 2, ["deliverTime"] = 2, ["price"] = 2,
            ["flexibility"] = 2, ["policyCompliance"] = 1, ["financialEvaluation"] = 1
        };
        var created = await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/SupplierEvaluationCreate?{User}", body));
        // The success text embeds the supplier name as created, not upper-cased.
        Assert.Equal($"La evaluación del proveedor {name} ha sido registrada correctamente", (string?)created["Message"]);
        var id = (int)created["Id"]!;

        // Filtering by supplierId and calling Single proves this supplier has only the new
        // evaluation.
        var row = (await Ok<List<JsonObject>>(api.Client.GetAsync($"api/SupplierEvaluationAdvancedList?supplierId={supplierId}"))).Single();
        Assert.Equal(id, (int)row["id"]!);
        Assert.Equal(12, (int)row["score"]!);
        Assert.Equal("APROBADO", (string?)row["result"]);
        Assert.Single((JsonArray)(await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierById/{supplierId}")))["evaluations"]!);

        var selected = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierEvaluationById/{id}"));
        Assert.Equal("TORRE NORTE", (string?)selected["projectName"]);
        // The close date is sent with a time of 10:30 but is expected back at midnight.
        Assert.Equal(new DateTime(2024, 3, 15), (DateTime)selected["projectClosedDate"]!);

        // Adding an id turns the create body into an update; dropping quality and price from 2 to
        // 0 lowers the sum to 8 (three 2s and two 1s).
        body["id"] = id;
        body["projectName"] = "Torre Sur";
        body["quality"] = 0;
        body["price"] = 0;
        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PutAsJsonAsync($"api/SupplierEvaluationUpdate?{User}", body)));
        selected = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierEvaluationById/{id}"));
        Assert.Equal("TORRE SUR", (string?)selected["projectName"]);
        Assert.Equal(8, (int)selected["score"]!);
        // A score of 8 is expected to give En revisión, in mixed case unlike APROBADO.
        Assert.Equal("En revisión", (string?)selected["result"]);

        Assert.Equal("Se ha eliminado el registro correctamente",
            await Message(api.Client.DeleteAsync($"api/SupplierEvaluationDelete/{id}?{User}")));
        // After delete, the supplier's filtered list is empty and by-id refuses.
        Assert.Empty(await Ok<List<JsonObject>>(api.Client.GetAsync($"api/SupplierEvaluationAdvancedList?supplierId={supplierId}")));
        var gone = await Refused(api.Client.GetAsync($"api/SupplierEvaluationById/{id}"));
        Assert.Equal("El registro no existe", gone.Detail);
    }

    [Fact]
    public async Task LegalDocumentRoundTrip()
    {
        var supplierId = await CreateSupplier($"Proveedor {Number()}");

        var body = new JsonObject
        {
            ["supplierId"] = supplierId, ["fileName"] = "Contrato.pdf", ["filePath"] = "/docs/Contrato.pdf",
            ["orderId"] = "OC-001", ["paymentDays"] = 30
        };
        // The create message here differs from the supplier and evaluation ones.
        var created = await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/SupplierLegalDocumentCreate?{User}", body));
        Assert.Equal("Se ha creado el registro correctamente", (string?)created["Message"]);
        var id = (int)created["Id"]!;

        var row = (await Ok<List<JsonObject>>(api.Client.GetAsync($"api/SupplierLegalDocumentSimpleList?supplierId={supplierId}"))).Single();
        Assert.Equal(id, (int)row["id"]!);
        Assert.Equal("Contrato.pdf", (string?)row["fileName"]);

        // The update body carries no supplierId, only the id and the editable fields.
        var update = new JsonObject { ["id"] = id, ["fileName"] = "Otro.pdf", ["filePath"] = "/docs/Otro.pdf", ["orderId"] = "OC-002", ["paymentDays"] = 45 };
        Assert.Equal("Se ha actualizado el registro correctamente",
            await Message(api.Client.PutAsJsonAsync($"api/SupplierLegalDocumentUpdate?{User}", update)));
        var selected = await Ok<JsonObject>(api.Client.GetAsync($"api/SupplierLegalDocumentById/{id}"));
        Assert.Equal("Otro.pdf", (string?)selected["fileName"]);
        Assert.Equal("OC-002", (string?)selected["orderId"]);
        Assert.Equal(45, (int)selected["paymentDays"]!);

        Assert.Equal("Se ha eliminado el registro correctamente",
            await Message(api.Client.DeleteAsync($"api/SupplierLegalDocumentDelete/{id}?{User}")));
        Assert.Empty(await Ok<List<JsonObject>>(api.Client.GetAsync($"api/SupplierLegalDocumentSimpleList?supplierId={supplierId}")));
        var gone = await Refused(api.Client.GetAsync($"api/SupplierLegalDocumentById/{id}"));
        Assert.Equal("El registro no existe", gone.Detail);
    }

    [Fact]
    public async Task CreateRefusesUnknownUserAndTakenInternalId()
    {
        var body = SupplierBody($"Proveedor {Number()}");
        // loggedUserId 99999 is expected to match no user, so creation is refused.
        var unknown = await Refused(api.Client.PostAsJsonAsync("api/SupplierCreate?loggedUserId=99999", body));
        Assert.Equal("Error al registrar el proveedor", unknown.Title);
        Assert.Equal("El usuario no existe", unknown.Detail);

        // The same body then succeeds as admin, which shows the refused attempt left its internal
        // id free.
        await Ok<JsonObject>(api.Client.PostAsJsonAsync($"api/SupplierCreate?{User}", body));
        var twin = SupplierBody($"Proveedor {Number()}");
        // The twin reuses that internal id lower-cased and padded with spaces; the refusal shows
        // the check ignores case and surrounding whitespace.
        twin["internalId"] = $" {body["internalId"]!.GetValue<string>().ToLower()} ";
        var taken = await Refused(api.Client.PostAsJsonAsync($"api/SupplierCreate?{User}", twin));
        Assert.Equal("Existe un proveedor con el identificador especificado", taken.Detail);

        // An update to another supplier's code or RFC, with spaces around it, is refused too.
        var other = await CreateSupplier($"Proveedor {Number()}");
        // other is a second, valid supplier whose update tries to take the first one's internal id
        // with spaces around it.
        var update = SupplierBody($"Proveedor {Number()}", id: other);
        update["internalId"] = $" {body["internalId"]} ";
        taken = await Refused(api.Client.PutAsJsonAsync($"api/SupplierUpdate?{User}", update));
        Assert.Equal("Existe un proveedor con el identificador especificado", taken.Detail);
        update = SupplierBody($"Proveedor {Number()}", id: other);
        // With country set to 2, the first supplier's padded RFC is sent, and the clash is
        // reported with the fiscal-registry message.
        update["address"]!["countryId"] = 2;
        update["rfc"] = $" {body["rfc"]} ";
        taken = await Refused(api.Client.PutAsJsonAsync($"api/SupplierUpdate?{User}", update));
        Assert.Equal("Existe un proveedor con el registro fiscal especificado", taken.Detail);
    }

    [Fact]
    public async Task ValidatorsRefuseBadData()
    {
        // An empty name and a six-character RFC are sent together, and both messages appear in the
        // one Detail, so the validator reports both failures at once.
        var body = SupplierBody("");
        body["rfc"] = "XYZ123";
        var refused = await Refused(api.Client.PostAsJsonAsync($"api/SupplierCreate?{User}", body));
        Assert.Contains("Debe especificar el nombre comercial del proveedor", refused.Detail);
        Assert.Contains("RFC inválido. No cumple con el formato", refused.Detail);

        // quality 3 is refused as an invalid rating, while the round-trip test accepts 0 to 2.
        var evaluation = new { supplierId = 1, projectName = "Obra", quality = 3 };
        refused = await Refused(api.Client.PostAsJsonAsync($"api/SupplierEvaluationCreate?{User}", evaluation));
        Assert.Equal("El valor de la evaluación de la calidad no es válido", refused.Detail);

        // paymentDays 0 counts as not specified.
        var document = new { supplierId = 1, fileName = "a.pdf", filePath = "/a.pdf", orderId = "OC", paymentDays = 0 };
        refused = await Refused(api.Client.PostAsJsonAsync($"api/SupplierLegalDocumentCreate?{User}", document));
        Assert.Equal("Debe especificar el término de pago del proveedor", refused.Detail);
    }
}
