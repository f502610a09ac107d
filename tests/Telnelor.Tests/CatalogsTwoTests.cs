/*
 * Checks catalog endpoints on the shared host, mixing HTTP calls with direct SQL against the same
 * test database. Sql and Scalar bind their values to @p0, @p1 and so on in order. This lets tests
 * seed rows the API has no endpoint for, such as inactive or deleted rows, and read ids back.
 * Round-trip tests create a row through the API and find it again by its upper-cased description.
 * The list tests insert rows with different Status values and assert which lists show them.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc;
using MySqlConnector;
using UseCasesDTOs._Common;
using UseCasesDTOs.Expense;
using UseCasesDTOs.TelnelorBusinessUnit;
using UseCasesDTOs.TelnelorIssuer;
using UseCasesDTOs.TelnelorUnit;

namespace Telnelor.Tests;

/// <summary>
/// Catalogs II: units, issuers, business units, expenses, the read-only catalogs and the
/// single-list catalogs, through HTTP on the real host.
/// </summary>
[Collection("api")]
public class CatalogsTwoTests(ApiFixture api)
{
    /// <summary>
    /// All writes act as the admin user that the fixture seeds.
    /// </summary>
    private const int Admin = ApiFixture.AdminUserId;
    private HttpClient Client => api.Client;

    /// <summary>
    /// Six hex characters of a new GUID, as in "unit 3f9a1c", keep each description distinct in the
    /// database the collection shares.
    /// </summary>
    private static string Unique(string prefix) => $"{prefix} {Guid.NewGuid().ToString("N")[..6]}";

    /// <summary>An active employee of its own, so no seeded business unit has it as leader.</summary>
    private static int NewEmployee() => Sql(
        "INSERT INTO Employees (ProfileId, Name, FatherLastName, ShortName, Status, HasUserAccount, TelnelorEmail) " +
        "VALUES (1, @p0, 'Test', 'tst', 2, 0, 'tst@localhost')", Unique("Lead"));

    /// <summary>Runs one statement with parameters @p0, @p1...; returns the last insert id.</summary>
    private static int Sql(string sql, params object[] values)
    {
        using var connection = new MySqlConnection(ApiFixture.ConnectionString);
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        // Parameters are named by position: values[0] binds @p0 and values[1] binds @p1.
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue($"@p{i}", values[i]);
        command.ExecuteNonQuery();
        // LastInsertedId is the auto-increment id that the INSERT generated, narrowed from long to
        // int for use as an API id.
        return (int)command.LastInsertedId;
    }

    private static int Scalar(string sql, params object[] values)
    {
        using var connection = new MySqlConnection(ApiFixture.ConnectionString);
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue($"@p{i}", values[i]);
        // Reads the first column of the first row; when there is no row, ExecuteScalar returns
        // null and Convert.ToInt32 turns that into 0.
        return Convert.ToInt32(command.ExecuteScalar());
    }

    /// <summary>
    /// Takes an already awaited response and requires a 400 with the ProblemDetails body that
    /// UseCaseExceptionFilter writes.
    /// </summary>
    private async Task<ProblemDetails> Refused(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>
    /// GetFromJsonAsync throws on a non-success status, so a failing list route fails the test with
    /// an HttpRequestException.
    /// </summary>
    private async Task<List<GenericCatalog>> List(string route) =>
        (await Client.GetFromJsonAsync<List<GenericCatalog>>($"api/{route}"))!;

    [Fact]
    public async Task TelnelorUnitRoundTrip()
    {
        string name = Unique("unit");
        // The description is sent padded with spaces; the lookup by name.ToUpper() below shows
        // that the server trims it and upper-cases it.
        var created = await Client.PostAsJsonAsync($"api/TelnelorUnitCreate?loggedUserId={Admin}",
            new TelnelorUnitCommonEditableData { Description = $" {name} ", ShortName = "un", SimpleViewName = "u view" });
        Assert.Equal("Se ha creado el registro correctamente", await created.Content.ReadAsStringAsync());

        var row = (await Client.GetFromJsonAsync<List<TelnelorUnitAdvancedListItem>>("api/TelnelorUnitAdvancedList"))!
            .Single(u => u.Description == name.ToUpper());
        // A unit created without any status is listed as "Activo".
        Assert.Equal("Activo", row.Status);
        Assert.Contains(await List("TelnelorUnitSimpleList"), u => u.Id == row.Id);

        await Client.PutAsJsonAsync($"api/TelnelorUnitUpdate?loggedUserId={Admin}",
            new TelnelorUnitUpdateData { Id = row.Id, Description = name + " b", ShortName = "ub", SimpleViewName = "v2" });
        var selected = await Client.GetFromJsonAsync<TelnelorUnitSelectData>($"api/TelnelorUnitSelectById/{row.Id}");
        // The update upper-cases every text field, so "ub" comes back as "UB" and "v2" as "V2".
        Assert.Equal((name + " B").ToUpper(), selected!.Description);
        Assert.Equal("UB", selected.ShortName);
        Assert.Equal("V2", selected.SimpleViewName);

        var deleted = await Client.DeleteAsync($"api/TelnelorUnitDelete/{row.Id}?loggedUserId={Admin}");
        Assert.Equal("Se ha eliminado el registro correctamente", await deleted.Content.ReadAsStringAsync());
        Assert.DoesNotContain(await List("TelnelorUnitSimpleList"), u => u.Id == row.Id);
        // A deleted unit disappears from the simple list, and SelectById answers 400 with "El
        // registro no existe".
        var gone = await Refused(await Client.GetAsync($"api/TelnelorUnitSelectById/{row.Id}"));
        Assert.Equal("El registro no existe", gone.Detail);
    }

    [Fact]
    public async Task TelnelorIssuerRoundTrip()
    {
        string name = Unique("issuer");
        // The create, update and delete answers are not checked here; the test judges them by what
        // the lists and the select return afterwards.
        await Client.PostAsJsonAsync($"api/TelnelorIssuerCreate?loggedUserId={Admin}",
            new TelnelorIssuerCommonEditableData { Description = name, ShortName = "is" });
        var row = (await Client.GetFromJsonAsync<List<TelnelorIssuerAdvancedListItem>>("api/TelnelorIssuerAdvancedList"))!
            .Single(i => i.Description == name.ToUpper());
        Assert.Contains(await List("TelnelorIssuerSimpleList"), i => i.Id == row.Id);

        await Client.PutAsJsonAsync($"api/TelnelorIssuerUpdate?loggedUserId={Admin}",
            new TelnelorIssuerUpdateData { Id = row.Id, Description = name + " b", ShortName = "ib" });
        var selected = await Client.GetFromJsonAsync<TelnelorIssuerSelectData>($"api/TelnelorIssuerSelectById/{row.Id}");
        Assert.Equal((name + " B").ToUpper(), selected!.Description);
        Assert.Equal("IB", selected.ShortName);

        await Client.DeleteAsync($"api/TelnelorIssuerDelete/{row.Id}?loggedUserId={Admin}");
        // The delete must remove the issuer from both the advanced list and the simple list.
        Assert.DoesNotContain((await Client.GetFromJsonAsync<List<TelnelorIssuerAdvancedListItem>>("api/TelnelorIssuerAdvancedList"))!,
            i => i.Id == row.Id);
        Assert.DoesNotContain(await List("TelnelorIssuerSimpleList"), i => i.Id == row.Id);
    }

    /// <summary>
    /// BusinessUnitCreate answers with JSON holding the new id and a message, unlike the plain-text
    /// answers of the other catalogs; ReadFromJsonAsync matches property names without regard to
    /// case.
    /// </summary>
    private record CreatedUnit(int Id, string Message);

    [Fact]
    public async Task BusinessUnitRoundTrip()
    {
        // A fresh employee serves as both admin and leader, so the rule against giving a leader a
        // second business unit does not refuse this create.
        int employee = NewEmployee();
        string name = Unique("bu");
        var response = await Client.PostAsJsonAsync($"api/BusinessUnitCreate?loggedUserId={Admin}",
            new TelnelorBusinessUnitCreateData { Description = name, EmployeeAdminId = employee, LeaderId = employee });
        var created = (await response.Content.ReadFromJsonAsync<CreatedUnit>())!;
        Assert.Equal("Se ha registrado la unidad de negocio correctamente", created.Message);

        var row = (await Client.GetFromJsonAsync<List<TelnelorBusinessUnitAdvancedListItem>>("api/BusinessUnitAdvancedList"))!
            .Single(b => b.Id == created.Id);
        Assert.Equal(name.ToUpper(), row.Description);
        // The advanced list fills Leader from the employee set as LeaderId.
        Assert.False(string.IsNullOrEmpty(row.Leader));
        Assert.Contains(await List("TelnelorBusinessUnitSimpleList"), b => b.Id == created.Id);

        await Client.PutAsJsonAsync($"api/BusinessUnitUpdate?loggedUserId={Admin}",
            new TelnelorBusinessUnitUpdateData { Id = created.Id, Description = name + " b", EmployeeAdminId = employee, LeaderId = employee });
        // Business units are read through BusinessUnitById, while their simple list sits under the
        // TelnelorBusinessUnit prefix.
        var selected = await Client.GetFromJsonAsync<TelnelorBusinessUnitSelectData>($"api/BusinessUnitById/{created.Id}");
        Assert.Equal((name + " B").ToUpper(), selected!.Description);
        Assert.Equal(employee, selected.LeaderId);

        await Client.DeleteAsync($"api/BusinessUnitDelete/{created.Id}?loggedUserId={Admin}");
        Assert.DoesNotContain(await List("TelnelorBusinessUnitSimpleList"), b => b.Id == created.Id);
        Assert.Equal("El registro no existe", (await Refused(await Client.GetAsync($"api/BusinessUnitById/{created.Id}"))).Detail);
    }

    [Fact]
    public async Task BusinessUnitNameAndLeaderAreUnique()
    {
        int employee = NewEmployee();
        string name = Unique("bu");
        var first = (await (await Client.PostAsJsonAsync($"api/BusinessUnitCreate?loggedUserId={Admin}",
            new TelnelorBusinessUnitCreateData { Description = name, EmployeeAdminId = employee, LeaderId = employee }))
            .Content.ReadFromJsonAsync<CreatedUnit>())!;

        // The same name, upper-cased and with a trailing space, is still a duplicate. Since this
        // request also repeats the leader, the name check is the one that reports.
        var sameName = await Refused(await Client.PostAsJsonAsync($"api/BusinessUnitCreate?loggedUserId={Admin}",
            new TelnelorBusinessUnitCreateData { Description = name.ToUpper() + " ", EmployeeAdminId = employee, LeaderId = employee }));
        Assert.Equal("Existe una unidad de negocio con el nombre especificado", sameName.Detail);
        // A new name with the same leader is refused as well.
        var sameLeader = await Refused(await Client.PostAsJsonAsync($"api/BusinessUnitCreate?loggedUserId={Admin}",
            new TelnelorBusinessUnitCreateData { Description = Unique("bu"), EmployeeAdminId = employee, LeaderId = employee }));
        Assert.Equal("Existe una unidad de negocio para el líder asignado", sameLeader.Detail);

        await Client.DeleteAsync($"api/BusinessUnitDelete/{first.Id}?loggedUserId={Admin}");
    }

    [Fact]
    public async Task UnknownLoggedUserIsRefused()
    {
        var refused = await Refused(await Client.PostAsJsonAsync("api/TelnelorUnitCreate?loggedUserId=999999",
            new TelnelorUnitCommonEditableData { Description = Unique("unit"), ShortName = "x", SimpleViewName = "x" }));
        // This is the same refusal as in CatalogsOneTests, but TelnelorUnitCreate uses its own
        // title, "Error al generar un nuevo registro".
        Assert.Equal("Error al generar un nuevo registro", refused.Title);
        Assert.Equal("El usuario autenticado no es válido", refused.Detail);
    }

    [Fact]
    public async Task ValidatorsRefuseMissingFields()
    {
        // An empty short name is refused by validation, and its message appears inside the joined
        // Detail.
        var noShortName = await Refused(await Client.PostAsJsonAsync($"api/TelnelorIssuerCreate?loggedUserId={Admin}",
            new TelnelorIssuerCommonEditableData { Description = Unique("issuer"), ShortName = "" }));
        Assert.Contains("Debe especificar el nombre corto", noShortName.Detail);
        // Validators check route ids as well: id 0 gets the validator's message rather than "El
        // registro no existe".
        var noId = await Refused(await Client.GetAsync("api/IVARateSelectById/0"));
        Assert.Contains("Debe especificar una tasa de IVA", noId.Detail);
    }

    [Fact]
    public async Task ExpensesFollowStatusAndProjectType()
    {
        // Seeds two global expenses, one with OnlyForPSPM 0 and one with 1, and three expenses
        // under them; Status 2 marks the one that the lists treat as inactive.
        int general = Sql("INSERT INTO GlobalExpenses (Description, OnlyForPSPM, Status) VALUES (@p0, 0, 1)", Unique("general"));
        int pspm = Sql("INSERT INTO GlobalExpenses (Description, OnlyForPSPM, Status) VALUES (@p0, 1, 1)", Unique("pspm"));
        int forAll = Sql("INSERT INTO Expenses (Description, GlobalExpenseId, Status) VALUES (@p0, @p1, 1)", Unique("all"), general);
        int onlyPspm = Sql("INSERT INTO Expenses (Description, GlobalExpenseId, Status) VALUES (@p0, @p1, 1)", Unique("pspm"), pspm);
        int inactive = Sql("INSERT INTO Expenses (Description, GlobalExpenseId, Status) VALUES (@p0, @p1, 2)", Unique("off"), general);

        var advanced = (await Client.GetFromJsonAsync<List<ExpenseAdvancedListItem>>("api/ExpenseAdvancedList"))!;
        Assert.Equal("Inactivo", advanced.Single(e => e.Id == inactive).Status);
        // An expense under a global expense with OnlyForPSPM 1 is flagged IsSupplierExpense in the
        // advanced list.
        Assert.True(advanced.Single(e => e.Id == onlyPspm).IsSupplierExpense);
        var selected = await Client.GetFromJsonAsync<ExpenseSelect>($"api/ExpenseSelectById/{forAll}");
        // ExpenseSelect.GlobalExpense carries the id of the parent global expense.
        Assert.Equal(general, selected!.GlobalExpense);

        // With projectId 0 the list holds every active expense, whatever its global expense's
        // OnlyForPSPM value, and leaves out the inactive one.
        var all = await List("ExpenseSimpleList?projectId=0");
        Assert.Contains(all, e => e.Id == forAll);
        Assert.Contains(all, e => e.Id == onlyPspm);
        Assert.DoesNotContain(all, e => e.Id == inactive);

        // The two project-type lists split by OnlyForPSPM: isPm=true keeps expenses whose global
        // expense has 0, and isPm=false keeps those with 1.
        var pm = await List("ExpenseByProjectTypeSimpleList?isPm=true");
        Assert.Contains(pm, e => e.Id == forAll);
        Assert.DoesNotContain(pm, e => e.Id == onlyPspm);
        var notPm = await List("ExpenseByProjectTypeSimpleList?isPm=false");
        Assert.Contains(notPm, e => e.Id == onlyPspm);
        Assert.DoesNotContain(notPm, e => e.Id == forAll);
    }

    /// <summary>
    /// Catalogs with advanced list, select and simple list: the advanced list shows every row not
    /// deleted, the simple list only the active ones, and a deleted row cannot be selected.
    /// </summary>
    [Theory]
    [InlineData("IVARate", "IVARates", "RateName, RateValue", "@p0, 16")]
    [InlineData("LegalDocumentStatus", "LegalDocumentStatuses", "Description", "@p0")]
    [InlineData("LegalDocumentType", "LegalDocumentTypes", "Description, Required", "@p0, 1")]
    [InlineData("ProjectAssignment", "ProjectAssignments", "Description", "@p0")]
    [InlineData("ProjectType", "ProjectTypes", "Description", "@p0")]
    public async Task ReadOnlyCatalogListsFollowStatus(string prefix, string table, string columns, string values)
    {
        // Table and columns come from InlineData and are spliced into the SQL text, while only the
        // description goes through @p0. Status 1, 2 and 3 produce the rows the test names active,
        // inactive and deleted.
        int Insert(byte status) => Sql($"INSERT INTO {table} ({columns}, Status) VALUES ({values}, {status})", Unique("c"));
        int active = Insert(1), inactive = Insert(2), deleted = Insert(3);

        var advanced = await List($"{prefix}AdvancedList");
        Assert.Contains(advanced, r => r.Id == active);
        Assert.Contains(advanced, r => r.Id == inactive);
        Assert.DoesNotContain(advanced, r => r.Id == deleted);
        var simple = await List($"{prefix}SimpleList");
        Assert.Contains(simple, r => r.Id == active);
        Assert.DoesNotContain(simple, r => r.Id == inactive);

        // An inactive row can still be selected.
        Assert.Equal(HttpStatusCode.OK, (await Client.GetAsync($"api/{prefix}SelectById/{inactive}")).StatusCode);
        Assert.Equal("El registro no existe", (await Refused(await Client.GetAsync($"api/{prefix}SelectById/{deleted}"))).Detail);
    }

    [Fact]
    public async Task ProfilesListWithMembers()
    {
        // The admin's profile is found through Users.EmployeeId and Employees.ProfileId rather
        // than assumed to be a fixed id.
        int adminProfile = Scalar("SELECT ProfileId FROM Employees e JOIN Users u ON u.EmployeeId = e.Id WHERE u.Id = @p0", Admin);
        var advanced = await Client.GetFromJsonAsync<List<UseCasesDTOs.Profile.ProfileAdvancedListItem>>("api/ProfileAdvancedList");
        // The check is >= 1 because the admin's own employee is a member and other tests may add
        // more members.
        Assert.True(advanced!.Single(p => p.Id == adminProfile).MembersCount >= 1);
        var selected = await Client.GetFromJsonAsync<UseCasesDTOs.Profile.ProfileSelect>($"api/ProfileSelectById/{adminProfile}");
        Assert.Equal("ACCESO UNIVERSAL", selected!.Description);

        // A new profile inserted with only a description and a short name shows in the simple
        // list, while the admin's profile does not.
        int other = Sql("INSERT INTO Profiles (Description, ShortName) VALUES (@p0, 'PM')", Unique("profile"));
        var simple = await List("ProfileSimpleList");
        Assert.Contains(simple, p => p.Id == other);
        Assert.DoesNotContain(simple, p => p.Id == adminProfile);
    }

    /// <summary>Single-list catalogs: only the active rows, upper-cased.</summary>
    [Theory]
    [InlineData("EmployeeContractTypeSimpleList", "EmployeeContractType", "Description", "@p0")]
    [InlineData("EmployeeJobLevelSimpleList", "EmployeeJobLevels", "Description", "@p0")]
    [InlineData("EmployeeJobTitleSimpleList", "EmployeeJobTitles", "Description", "@p0")]
    [InlineData("EmployeeSavingFundSimpleList", "EmployeeSavingFund", "Description", "@p0")]
    [InlineData("PrincipalOrAdvisoryAgencySimpleList", "PrincipalOrAdvisoryAgencies", "Description", "@p0")]
    [InlineData("ProjectDeliverySimpleList", "ProjectDeliveries", "Description", "@p0")]
    [InlineData("ProjectScopeList", "ProjectScope", "Description", "@p0")]
    [InlineData("RealEstateTypeSimpleList", "RealEstateTypes", "Description", "@p0")]
    [InlineData("SatCfdiUsageSimpleList", "SatCfdiUsages", "`Key`, Description", "'k1', @p0")]
    [InlineData("SatPaymentMethodSimpleList", "SatPaymentMethods", "`Key`, Description", "'k1', @p0")]
    [InlineData("SatPaymentTypeSimpleList", "SatPaymentTypes", "`Key`, Description", "'k1', @p0")]
    [InlineData("SupplierCategorySimpleList", "SupplierCategories", "Abbrev, Description", "'ab', @p0")]
    [InlineData("SupplierDeliveryTypeSimpleList", "SupplierDeliveryType", "Description", "@p0")]
    public async Task SingleListShowsOnlyActiveRows(string route, string table, string columns, string values)
    {
        // Columns and values vary because some tables take extra columns filled with fixed values;
        // `Key` is back-quoted because KEY is a reserved word in MariaDB.
        string name = Unique("item");
        int active = Sql($"INSERT INTO {table} ({columns}, Status) VALUES ({values}, 1)", name);
        int inactive = Sql($"INSERT INTO {table} ({columns}, Status) VALUES ({values}, 2)", Unique("item"));

        var items = await List(route);
        // Contains rather than Equal checks only that the upper-cased name appears within the
        // listed description.
        Assert.Contains(name.ToUpper(), items.Single(i => i.Id == active).Description);
        Assert.DoesNotContain(items, i => i.Id == inactive);
    }

    [Fact]
    public async Task EmployeeDocumentTypesFollowEmployeeStatus()
    {
        // Creates four document types that differ only in AvailableIn, from 0 to 3, and in the
        // Required flag, which only the third one has set.
        int Insert(byte availableIn, bool required) => Sql(
            "INSERT INTO EmployeeDocumentTypes (Description, AvailableIn, Required, Status) VALUES (@p0, @p1, @p2, 1)",
            Unique("doc"), availableIn, required);
        int all = Insert(0, false), register = Insert(1, false), active = Insert(2, true), deregister = Insert(3, false);

        var draft = await List("EmployeeDocumentTypeSimpleList?employeeStatusId=0");
        // Rows from other tests can share the list, so Intersect keeps only these four ids; for
        // employeeStatusId 0 exactly the AvailableIn 0 and 1 types remain.
        Assert.Equal(new[] { all, register }.Order(), draft.Select(d => d.Id).Intersect(new[] { all, register, active, deregister }).Order());
        var current = await List("EmployeeDocumentTypeSimpleList?employeeStatusId=2");
        // For employeeStatusId 2, the required type is listed with " *" appended to its
        // description, and the AvailableIn 3 type is left out.
        Assert.EndsWith(" *", current.Single(d => d.Id == active).Description);
        Assert.DoesNotContain(current, d => d.Id == deregister);
        // For employeeStatusId 4, the AvailableIn 3 type appears and the AvailableIn 2 type does
        // not.
        var history = await List("EmployeeDocumentTypeSimpleList?employeeStatusId=4");
        Assert.Contains(history, d => d.Id == deregister);
        Assert.DoesNotContain(history, d => d.Id == active);
    }

    [Fact]
    public async Task EmployeeExtraProfilesOfAnEmployee()
    {
        // Links a new profile to the admin's own employee through the EmployeeExtraProfile table.
        int employee = Scalar("SELECT EmployeeId FROM Users WHERE Id = @p0", Admin);
        string name = Unique("extra");
        int profile = Sql("INSERT INTO Profiles (Description, ShortName) VALUES (@p0, 'EX')", name);
        Sql("INSERT INTO EmployeeExtraProfile (EmployeeId, ProfileId) VALUES (@p0, @p1)", employee, profile);

        var extras = await List($"EmployeeExtraProfileSimpleList?employeeId={employee}");
        Assert.Equal(name.ToUpper(), extras.Single(e => e.Id == profile).Description);
        // An employee id with no links gives an empty list rather than an error.
        Assert.Empty(await List("EmployeeExtraProfileSimpleList?employeeId=999999"));
    }
}
