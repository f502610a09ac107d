/*
 * Drives the employee endpoints end to end over the shared HTTP client, and checks the results
 * both through the API and by reading the database directly. Seed inserts the catalog rows an
 * employee points to and caches their ids in a static field, so every test reuses the same unit,
 * business unit, job title, currency, country, exit type, document type and profile. Each test
 * builds a fresh employee with NewEmployee, registers it through Create, and then moves it along a
 * status path such as draft, temporary activation, full activation or exit. Refused is the shared
 * check for rejected requests and returns the problem details, whose title and detail text the
 * tests compare.
 */
using System.Net;
using System.Net.Http.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ManHours;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs._Common;
using UseCasesDTOs.Employee;
using UseCasesDTOs.EmployeeComputerSupplyLog;
using UseCasesDTOs.EmployeeDocument;
using UseCasesDTOs.EmployeeSalaries;

namespace Telnelor.Tests;

/// <summary>
/// Employees: register, edit, activate, deregister, delete, lists, documents, salaries and the
/// computer supply log, through HTTP against MariaDB.
/// </summary>
[Collection("api")]
public class EmployeeTests(ApiFixture api)
{
    private const int Admin = ApiFixture.AdminUserId;
    /// <summary>
    /// Static, so it outlives the per-test class instances that xUnit creates. It stays null until
    /// Seed has inserted the catalogs.
    /// </summary>
    private static Catalogs? _catalogs;
    /// <summary>
    /// Lets one caller into Seed at a time, so the null check and the insert cannot interleave and
    /// the catalog rows are inserted once.
    /// </summary>
    private static readonly SemaphoreSlim SeedLock = new(1, 1);

    /// <summary>
    /// Ids of the rows that Seed inserted. Tests pass them to NewEmployee and place them in request
    /// bodies.
    /// </summary>
    private record Catalogs(int UnitId, int BusinessUnitId, int JobTitleId, int CurrencyTypeId, int CountryId,
        int DeregisterTypeId, int DocumentTypeId, int ProfileId);

    private static TelnelorContext Context() => ApiFixture.NewContext();

    /// <summary>The catalogs an employee points to (other areas own their endpoints).</summary>
    private static async Task<Catalogs> Seed()
    {
        // Taken before the cached check and released in finally even if the insert throws. In that
        // case _catalogs stays null and the next test tries the insert again.
        await SeedLock.WaitAsync();
        try
        {
            if (_catalogs != null) return _catalogs;
            using var db = Context();
            // The business unit needs an employee as its admin and its leader, and the admin
            // user's employee fills both roles.
            var adminEmployeeId = (await db.Users.SingleAsync(u => u.Id == Admin)).EmployeeId;
            var unit = new TelnelorUnit { CommercialName = "Emp Unit", ShortName = "EMPU", SimpleViewName = "EmpU", Status = GeneralStatusEnum.Active };
            var businessUnit = new TelnelorBusinessUnit { Description = "Emp BU", EmployeeAdminId = adminEmployeeId, LeaderId = adminEmployeeId, Status = GeneralStatusEnum.Active };
            var jobTitle = new EmployeeJobTitle { Description = "Emp Engineer", Status = GeneralStatusEnum.Active };
            var currency = new CurrencyType { Description = "Emp Peso", ShortDescription = "EMP", Status = GeneralStatusEnum.Active };
            var country = new Country { Description = "Emp Country", Abbrev = "EC", Status = GeneralStatusEnum.Active };
            var deregisterType = new DeregisterType { Description = "Emp Renuncia", Status = GeneralStatusEnum.Active };
            var documentType = new EmployeeDocumentType { Description = "Emp Contrato", Status = GeneralStatusEnum.Active };
            var profile = new Profile { Description = "Emp profile", ShortName = "EmpTests" };
            db.AddRange(unit, businessUnit, jobTitle, currency, country, deregisterType, documentType, profile);
            // SaveChangesAsync fills in the generated Id of every added entity, and the record
            // below captures those ids.
            await db.SaveChangesAsync();
            return _catalogs = new Catalogs(unit.Id, businessUnit.Id, jobTitle.Id, currency.Id, country.Id,
                deregisterType.Id, documentType.Id, profile.Id);
        }
        finally
        {
            SeedLock.Release();
        }
    }

    /// <summary>
    /// The profile is attached only when a user name is given; without a user name, null is passed
    /// for both.
    /// </summary>
    private static EmployeeCreateData NewEmployee(Catalogs c, string name, string? userName = null) =>
        ApiFixture.NewEmployee(name, "Tester", c.UnitId, c.BusinessUnitId, c.JobTitleId, c.CurrencyTypeId, c.CountryId,
            userName, userName != null ? c.ProfileId : null);

    private async Task<int> Create(EmployeeCreateData employee)
    {
        var response = await api.Client.PostAsJsonAsync($"api/EmployeeCreate?loggedUserId={Admin}", employee);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // The create endpoint answers with a JSON object whose values arrive as JsonElement.
        // ToString on the Id element gives the raw number text, which int.Parse reads.
        var body = await response.Content.ReadFromJsonAsync<Dictionary<string, object>>();
        return int.Parse(body!["Id"].ToString()!);
    }

    private async Task<ProblemDetails> Refused(HttpResponseMessage response)
    {
        // Every refusal in these tests is a 400 that carries ProblemDetails, and the
        // null-forgiving read expects that body to be present.
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    /// <summary>Full activation asks for a document of every required type (other areas may add some).</summary>
    private async Task AddRequiredDocuments(int employeeId)
    {
        using var db = Context();
        // Reads the active required types straight from the database, so required types added by
        // other tests are covered too. One document is posted per type, and the post responses are
        // not checked.
        foreach (var required in await db.Set<EmployeeDocumentType>().Where(t => t.Required && t.Status == GeneralStatusEnum.Active).ToListAsync())
            await api.Client.PostAsJsonAsync($"api/EmployeeDocumentCreate?loggedUserId={Admin}",
                new EmployeeDocumentCreateData { EmployeeId = employeeId, DocumentTypeId = required.Id, FileName = "doc.pdf", FilePath = "/docs/doc.pdf" });
    }

    private Task<EmployeeSelectData?> Select(int id) => api.Client.GetFromJsonAsync<EmployeeSelectData>($"api/EmployeeById/{id}");

    private static EmployeeUpdateData ToUpdate(EmployeeCreateData e, int id)
    {
        var update = new EmployeeUpdateData { Id = id, ExtraProfiles = e.ExtraProfiles };
        // Copies every public property of EmployeeCommonEditableData from the create data by
        // reflection. The update therefore repeats the employee as created, and a test overrides
        // only the fields it changes; Id and ExtraProfiles are set in the initializer above.
        foreach (var p in typeof(EmployeeCommonEditableData).GetProperties())
            p.SetValue(update, p.GetValue(e));
        return update;
    }

    [Fact]
    public async Task CreateSelectUpdateDelete_RoundTrip()
    {
        var c = await Seed();
        var data = NewEmployee(c, "Rosa", "rosa.emp");
        var id = await Create(data);

        var list = await api.Client.GetFromJsonAsync<List<EmployeeAdvancedListItem>>("api/EmployeeAdvancedList");
        // A newly created employee appears in the advanced list with the draft status.
        Assert.Equal("Borrador", list!.Single(e => e.Id == id).Status);

        var selected = await Select(id);
        // Name and job title come back in upper case, while the user name keeps its case.
        Assert.Equal("ROSA", selected!.Name);
        Assert.Equal("rosa.emp", selected.UserName);
        Assert.Equal("EMP ENGINEER", selected.EmployeeJobTitle);

        // The user account was created with the employee: it answers by its user id.
        using (var db = Context())
        {
            // The user row is looked up by user name in the database, because the test holds only
            // the employee id.
            var userId = (await db.Users.SingleAsync(u => u.Username == "rosa.emp")).Id;
            var byUser = await api.Client.GetFromJsonAsync<EmployeeForManHoursListItem>($"api/EmployeeSimpleSelectByUserId/{userId}");
            Assert.Equal(id, byUser!.Id);
        }

        var update = ToUpdate(data, id);
        update.FatherLastName = "Cambiado";
        update.Location = "Monterrey";
        update.Password = "";
        // The update is built from the create data with three fields changed, including an empty
        // password, and is still accepted.
        var put = await api.Client.PutAsJsonAsync($"api/EmployeeUpdate?loggedUserId={Admin}", update);
        Assert.Equal(HttpStatusCode.OK, put.StatusCode);

        var shortSelect = await api.Client.GetFromJsonAsync<EmployeeShortSelectData>($"api/EmployeeShortSelectById/{id}");
        Assert.Equal("CAMBIADO", shortSelect!.FatherLastName);
        Assert.Equal("MONTERREY", shortSelect.Location);
        var simple = await api.Client.GetFromJsonAsync<EmployeeForManHoursListItem>($"api/EmployeeSimpleSelectById/{id}");
        // The full name joins the upper-cased name and last names in order, so it shows the
        // changed father's last name.
        Assert.Equal("ROSA CAMBIADO UNO", simple!.FullName);

        var delete = await api.Client.DeleteAsync($"api/EmployeeDelete/{id}?loggedUserId={Admin}");
        // Deleting a draft employee succeeds, and the row then drops out of the advanced list.
        Assert.Equal(HttpStatusCode.OK, delete.StatusCode);
        list = await api.Client.GetFromJsonAsync<List<EmployeeAdvancedListItem>>("api/EmployeeAdvancedList");
        Assert.DoesNotContain(list!, e => e.Id == id);
    }

    [Fact]
    public async Task TemporaryThenFullActivation_ShowInTheWorkingLists()
    {
        var c = await Seed();
        var data = NewEmployee(c, "Luis", "luis.emp");
        // Full activation requires the corporate email set here;
        // SetActive_WithoutCorporateEmail_IsRefused shows the refusal when it is missing.
        data.TelnelorContactInfo = new Contact { Email = "luis@telnelor.example" };
        data.PayrollMoveDate = new DateTime(2024, 2, 1);
        var id = await Create(data);

        // A draft employee is not in the short list yet.
        var shortList = await api.Client.GetFromJsonAsync<List<EmployeeShortListItem>>($"api/EmployeeShortList?loggedUserId={Admin}");
        Assert.DoesNotContain(shortList!, e => e.Id == id);

        // Temporary activation alone is enough to place the employee in the short list, the
        // man-hours list and the list by profile checked below.
        var patch = await api.Client.PatchAsync($"api/EmployeSetTempActive/{id}?loggedUserId={Admin}", null);
        Assert.Equal(HttpStatusCode.OK, patch.StatusCode);
        Assert.Equal("Activo-Temp.", (await Select(id))!.Status);

        shortList = await api.Client.GetFromJsonAsync<List<EmployeeShortListItem>>($"api/EmployeeShortList?loggedUserId={Admin}");
        Assert.Equal("EMP BU", shortList!.Single(e => e.Id == id).TelnelorBusinessUnit);
        var forManHours = await api.Client.GetFromJsonAsync<List<EmployeeForManHoursListItem>>($"api/EmployeeForManHoursList?loggedUserId={Admin}");
        Assert.Equal("EMP ENGINEER", forManHours!.Single(e => e.Id == id).JobTitle);
        // The employee holds the seeded profile because it was created with a user name.
        var byProfile = await api.Client.GetFromJsonAsync<List<EmployeeSimpleListItem>>($"api/EmployeeSimpleListByProfile/{c.ProfileId}");
        Assert.Contains(byProfile!, e => e.Id == id);
        var states = await api.Client.GetFromJsonAsync<List<string>>("api/EmployeeAddressStateList");
        Assert.Contains("Estado Luis", states!);

        // Full activation follows once a document of every required type is on file.
        await AddRequiredDocuments(id);
        patch = await api.Client.PatchAsync($"api/EmployeSetActive/{id}?loggedUserId={Admin}", null);
        Assert.Equal(HttpStatusCode.OK, patch.StatusCode);
        Assert.Equal("Activo", (await Select(id))!.Status);
    }

    [Fact]
    public async Task RepeatedTemporaryActivation_AddsOneRowToTheOpenPeriod()
    {
        var c = await Seed();
        var id = await Create(NewEmployee(c, "Irene"));
        using var db = Context();
        // A period for the current month, inserted directly, gives temporary activation an open
        // period to add the employee to.
        var period = new ManHoursPeriod
            { Year = (short)DateTime.Today.Year, Month = (byte)DateTime.Today.Month, Hours = 160, DueDate = DateTime.Today.AddDays(20) };
        db.Add(period);
        await db.SaveChangesAsync();
        try
        {
            // Two activations in a row must still leave exactly one row for this employee in this
            // period.
            for (var i = 0; i < 2; i++)
                Assert.Equal(HttpStatusCode.OK, (await api.Client.PatchAsync($"api/EmployeSetTempActive/{id}?loggedUserId={Admin}", null)).StatusCode);
            Assert.Equal(1, await db.Set<ManHoursEmployee>().CountAsync(m => m.ManHoursPeriodId == period.Id && m.EmployeeId == id));
        }
        finally
        {
            // Rows that point to the period are removed before the period itself.
            // ExecuteDeleteAsync runs each delete in the database without loading entities.
            await db.Set<ManHoursEmployee>().Where(m => m.ManHoursPeriodId == period.Id).ExecuteDeleteAsync();
            await db.Set<ManHoursPeriod>().Where(m => m.Id == period.Id).ExecuteDeleteAsync();
        }
    }

    [Fact]
    public async Task DeregisterThenEditTheExitRecord()
    {
        var c = await Seed();
        var id = await Create(NewEmployee(c, "Marta"));
        // Moves the employee out of draft before the exit is recorded.
        await api.Client.PatchAsync($"api/EmployeSetTempActive/{id}?loggedUserId={Admin}", null);

        // The exit date carries a time of day and the comments carry surrounding spaces. The
        // checks below expect the list to show the date alone and the stored comments to be
        // trimmed.
        var exit = new EmployeeDeregisterData
        {
            EmployeeId = id, DeregisterTypeId = c.DeregisterTypeId, Rehirable = true, Comments = " Renuncia voluntaria ",
            DeregisterDate = new DateTime(2025, 3, 31, 17, 40, 0), PaymentDate = new DateTime(2025, 4, 5)
        };
        var post = await api.Client.PostAsJsonAsync($"api/EmployeeDeregister?loggedUserId={Admin}", exit);
        Assert.Equal(HttpStatusCode.OK, post.StatusCode);

        var deregistered = await api.Client.GetFromJsonAsync<List<EmployeeDeregisterListItem>>("api/EmployeeDeregisteredList");
        var item = deregistered!.Single(d => d.EmployeeId == id);
        // The exit type is shown by its description as stored, not upper-cased like the employee
        // fields.
        Assert.Equal("Emp Renuncia", item.DeregisterType);
        Assert.Equal(new DateTime(2025, 3, 31), item.DeregisterDate);
        var selected = await Select(id);
        Assert.Equal("Baja", selected!.Status);
        Assert.Equal("Renuncia voluntaria", selected.DeregisterData!.Comments);

        // The edit reuses the same body, which carries the employee id and no separate record id,
        // with new comments and the rehire flag turned off.
        exit.Comments = "Cambio de ciudad";
        exit.Rehirable = false;
        post = await api.Client.PostAsJsonAsync($"api/EmployeeDeregisterEdit?loggedUserId={Admin}", exit);
        Assert.Equal(HttpStatusCode.OK, post.StatusCode);
        selected = await Select(id);
        Assert.Equal("Cambio de ciudad", selected!.DeregisterData!.Comments);
        Assert.False(selected.DeregisterData.Rehirable);

        // Only an employee still being hired may be deleted.
        var problem = await Refused(await api.Client.DeleteAsync($"api/EmployeeDelete/{id}?loggedUserId={Admin}"));
        Assert.Equal("El registro tiene un status que no permite la acción", problem.Detail);
    }

    [Fact]
    public async Task Documents_CreateListDelete()
    {
        var c = await Seed();
        var id = await Create(NewEmployee(c, "Pedro"));
        // One document of the seeded type is posted with a file name, a path and a comment.
        var post = await api.Client.PostAsJsonAsync($"api/EmployeeDocumentCreate?loggedUserId={Admin}",
            new EmployeeDocumentCreateData { EmployeeId = id, DocumentTypeId = c.DocumentTypeId, FileName = "contrato.pdf", FilePath = "/docs/contrato.pdf", Comments = "firmado" });
        Assert.Equal(HttpStatusCode.OK, post.StatusCode);

        // The list is filtered by employee, so it holds only the document posted above; the
        // employee select includes the same document.
        var documents = await api.Client.GetFromJsonAsync<List<EmployeeDocumentAdvancedListItem>>($"api/EmployeeDocumentAdvancedList?employeeId={id}");
        var document = Assert.Single(documents!);
        Assert.Equal("Emp Contrato", document.DocumentType);
        Assert.Equal("contrato.pdf", Assert.Single((await Select(id))!.Documents).FileName);

        // The document is deleted by its own id, after which the employee's document list is
        // empty.
        var delete = await api.Client.DeleteAsync($"api/EmployeeDocumentDelete/{document.Id}?loggedUserId={Admin}");
        Assert.Equal(HttpStatusCode.OK, delete.StatusCode);
        Assert.Empty((await api.Client.GetFromJsonAsync<List<EmployeeDocumentAdvancedListItem>>($"api/EmployeeDocumentAdvancedList?employeeId={id}"))!);
    }

    [Fact]
    public async Task Salaries_CreateListCurrentSelectUpdateDelete()
    {
        var c = await Seed();
        var id = await Create(NewEmployee(c, "Sara"));
        // Two salaries one year apart, 1000 and then 1100, each paired with a second amount of
        // twice the first (2000 and 2200).
        foreach (var (amount, date) in new[] { (1000m, new DateTime(2023, 6, 1)), (1100m, new DateTime(2024, 6, 1)) })
        {
            var post = await api.Client.PostAsJsonAsync($"api/EmployeeSalaryCreate?loggedUserId={Admin}",
                new EmployeeSalaryCommonDto { EmployeeId = id, SalaryTelnelor = amount, SalaryNorvatec = amount * 2, Updated = date });
            Assert.Equal(HttpStatusCode.OK, post.StatusCode);
        }

        var salaries = await api.Client.GetFromJsonAsync<List<EmployeeSalaryDto>>($"api/EmployeeSalaryAdvancedList?employeeId={id}");
        Assert.Equal(2, salaries!.Count);
        // The list is newest first. Its first row, 1100, changed by (1100 - 1000) / 1000 = 0.1
        // against the earlier row, and the doubled amounts give (2200 - 2000) / 2000 = 0.1 as
        // well.
        Assert.Equal(0.1m, salaries[0].PreviousSalaryTelnelorPct);
        Assert.Equal(0.1m, salaries[0].LastYearSalaryNorvatecPct);

        var current = await api.Client.GetFromJsonAsync<EmployeeSalaryDto>($"api/EmployeeSalaryCurrent?employeeId={id}");
        Assert.Equal(1100m, current!.SalaryTelnelor);
        // The second row of the newest-first list is the older 1000 salary, and it is selected by
        // its own id.
        var older = salaries[1];
        var selected = await api.Client.GetFromJsonAsync<EmployeeSalaryDto>($"api/EmployeeSalarySelect/{older.Id}?employeeId={id}");
        Assert.Equal(1000m, selected!.SalaryTelnelor);

        // Lowering the older row to 500 changes the current row's ratio to (1100 - 500) / 500 =
        // 1.2.
        var put = await api.Client.PutAsJsonAsync($"api/EmployeeSalaryUpdate?loggedUserId={Admin}",
            new EmployeeSalaryUpdateDto { Id = older.Id, EmployeeId = id, SalaryTelnelor = 500m, SalaryNorvatec = 2000m, Updated = older.Updated });
        Assert.Equal(HttpStatusCode.OK, put.StatusCode);
        current = await api.Client.GetFromJsonAsync<EmployeeSalaryDto>($"api/EmployeeSalaryCurrent?employeeId={id}");
        Assert.Equal(1.2m, current!.PreviousSalaryTelnelorPct);

        // Deleting the older row leaves only the current 1100 salary.
        var delete = await api.Client.DeleteAsync($"api/EmployeeSalaryDelete/{older.Id}?loggedUserId={Admin}");
        Assert.Equal(HttpStatusCode.OK, delete.StatusCode);
        salaries = await api.Client.GetFromJsonAsync<List<EmployeeSalaryDto>>($"api/EmployeeSalaryAdvancedList?employeeId={id}");
        Assert.Equal(1100m, Assert.Single(salaries!).SalaryTelnelor);
    }

    [Fact]
    public async Task ComputerSupplyLog_ListsEachSupplierSetOnCreateAndUpdate()
    {
        var c = await Seed();
        // Seeded computer suppliers: 1 "Oficial Lorlera", 2 "APT".
        var data = NewEmployee(c, "Ivan");
        // The supplier is set to 1 at creation and changed to 2 on update, and each setting is
        // expected to add one log row.
        data.ComputerSupplierId = 1;
        var id = await Create(data);
        // A second employee with no supplier is the control for the per-employee filter below.
        var other = await Create(NewEmployee(c, "Iris"));
        var update = ToUpdate(data, id);
        update.ComputerSupplierId = 2;
        Assert.Equal(HttpStatusCode.OK, (await api.Client.PutAsJsonAsync($"api/EmployeeUpdate?loggedUserId={Admin}", update)).StatusCode);

        var log = await api.Client.GetFromJsonAsync<List<EmployeeComputerSupplyLogListItem>>($"api/EmployeeComputerSupplyLogAdvancedList?employeeId={id}");
        // Order sorts the supplier names, so the check does not depend on the order in which the
        // log returns them.
        Assert.Equal(["APT", "OFICIAL LORLERA"], log!.Select(l => l.ComputerSupplier).Order());
        Assert.Empty((await api.Client.GetFromJsonAsync<List<EmployeeComputerSupplyLogListItem>>($"api/EmployeeComputerSupplyLogAdvancedList?employeeId={other}"))!);
    }

    [Fact]
    public async Task Create_UnknownLoggedUser_IsRefused()
    {
        var c = await Seed();
        // The user id 999999 has no user behind it, as the refusal text shows.
        var problem = await Refused(await api.Client.PostAsJsonAsync("api/EmployeeCreate?loggedUserId=999999", NewEmployee(c, "Nadie")));
        Assert.Equal("Error al registrar el colaborador", problem.Title);
        Assert.Equal("El usuario registrado no existe", problem.Detail);
    }

    [Fact]
    public async Task Create_WithoutNameOrWithBadRfc_IsRefusedByTheValidator()
    {
        var c = await Seed();
        // An empty name and a malformed tax id are sent together, and both messages appear in one
        // detail text, so the validator reports both failures in one answer.
        var data = NewEmployee(c, "");
        data.RFC = "XXXX999999XXX";
        data.Address.CountryId = 1; // the RFC form is checked for country 1
        var problem = await Refused(await api.Client.PostAsJsonAsync($"api/EmployeeCreate?loggedUserId={Admin}", data));
        Assert.Contains("Debe especificar el nombre", problem.Detail);
        Assert.Contains("RFC inválido. No cumple con el formato", problem.Detail);
    }

    [Fact]
    public async Task Create_WithUserNameInUse_IsRefused()
    {
        var c = await Seed();
        await Create(NewEmployee(c, "Olga", "olga.emp"));
        // The second user name differs only in letter case and is still refused, so the uniqueness
        // check ignores case.
        var problem = await Refused(await api.Client.PostAsJsonAsync($"api/EmployeeCreate?loggedUserId={Admin}", NewEmployee(c, "Olga2", "OLGA.emp")));
        Assert.Equal("El nombre de usuario ya está en uso, especifique otro nombre de usuario", problem.Detail);
    }

    [Fact]
    public async Task SetActive_WithoutCorporateEmail_IsRefused()
    {
        var c = await Seed();
        // Created with every required document but without corporate contact info, so the email
        // check is the one that fails.
        var id = await Create(NewEmployee(c, "Raul"));
        await AddRequiredDocuments(id);
        var problem = await Refused(await api.Client.PatchAsync($"api/EmployeSetActive/{id}?loggedUserId={Admin}", null));
        Assert.Equal("Error al activar el registro", problem.Title);
        Assert.Equal("Debe registrar el correo institucional oficial del colaborador", problem.Detail);
    }

    [Fact]
    public async Task Deregister_WithoutComputerReturnedWhenTheComputerWasSigned_IsRefused()
    {
        var c = await Seed();
        var data = NewEmployee(c, "Tere");
        // A signed initial computer letter makes the returned-computer answer mandatory on exit,
        // and the body below does not set it.
        data.ResponsiveComputerId = (byte)ResponsiveLetterEnum.Initial;
        var id = await Create(data);
        var problem = await Refused(await api.Client.PostAsJsonAsync($"api/EmployeeDeregister?loggedUserId={Admin}", new EmployeeDeregisterData
        {
            EmployeeId = id, DeregisterTypeId = c.DeregisterTypeId, Rehirable = true,
            DeregisterDate = new DateTime(2025, 3, 31), PaymentDate = new DateTime(2025, 4, 5)
        }));
        Assert.Equal("Error al dar de baja el colaborador", problem.Title);
        Assert.Equal("Debe especificar si la computadora ha sido devuelta", problem.Detail);
    }
}
