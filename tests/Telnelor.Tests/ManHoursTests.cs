/*
 * Exercises the man-hours endpoints over HTTP, with setup done partly through the API and partly
 * by direct database writes. Seed builds one shared world, cached in a static field under a
 * semaphore. That world holds catalogs, three temporarily active employees with different
 * profiles, and two projects: the admin's employee staffs the leading roles on both, and the
 * employee without a user supports both at 30 and 10 percent. Each test creates its own period
 * with a distinct year and month, so periods never collide. It then records, reviews, assigns or
 * prices hours in that period, checking statuses through the reviewer, responsible and detail
 * lists.
 */
using System.Net;
using System.Net.Http.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;
using UseCasesDTOs._Common;
using UseCasesDTOs.Employee;
using UseCasesDTOs.ManHours;
using UseCasesDTOs.ManHoursPeriod;

namespace Telnelor.Tests;

/// <summary>
/// Man-hours: periods, captures, the review steps, automatic assignment, pending and salary views,
/// through HTTP against MariaDB.
/// </summary>
[Collection("api")]
public class ManHoursTests(ApiFixture api)
{
    private const int Admin = ApiFixture.AdminUserId;
    /// <summary>
    /// Static, so the world survives the per-test instances; null until Seed completes. If setup
    /// throws, it stays null and the next test builds it again.
    /// </summary>
    private static World? _world;
    private static readonly SemaphoreSlim SeedLock = new(1, 1);

    /// <summary>Registrant: employee who records own hours; Provided: one who cannot; Manager: NORVATEC_Admin_Manager.</summary>
    private record World(int RegistrantEmployeeId, int RegistrantUserId, int ProvidedEmployeeId, int ManagerUserId,
        int ProjectA, int ProjectB, int CurrencyTypeId);

    private static TelnelorContext Context() => ApiFixture.NewContext();

    private async Task<World> Seed()
    {
        await SeedLock.WaitAsync();
        try
        {
            if (_world != null) return _world;
            // Declared outside the using block, so the ids outlive the first context and feed
            // employee creation and the project inserts.
            int adminEmployeeId, unitId, businessUnitId, jobTitleId, currencyId, countryId, regionId;
            using (var db = Context())
            {
                adminEmployeeId = (await db.Users.SingleAsync(u => u.Id == Admin)).EmployeeId;
                var unit = new TelnelorUnit { CommercialName = "HH Unit", ShortName = "HHU", SimpleViewName = "HhU", Status = GeneralStatusEnum.Active };
                var businessUnit = new TelnelorBusinessUnit { Description = "HH BU", EmployeeAdminId = adminEmployeeId, LeaderId = adminEmployeeId, Status = GeneralStatusEnum.Active };
                var jobTitle = new EmployeeJobTitle { Description = "HH Analyst", Status = GeneralStatusEnum.Active };
                var currency = new CurrencyType { Description = "HH Peso", ShortDescription = "hhp", Status = GeneralStatusEnum.Active };
                var country = new Country { Description = "HH Country", Abbrev = "HC", Status = GeneralStatusEnum.Active };
                var region = new Region { Description = "HH Region", ShortDescription = "HHR", Status = GeneralStatusEnum.Active };
                db.AddRange(unit, businessUnit, jobTitle, currency, country, region);
                await db.SaveChangesAsync();
                (unitId, businessUnitId, jobTitleId, currencyId, countryId, regionId) =
                    (unit.Id, businessUnit.Id, jobTitle.Id, currency.Id, country.Id, region.Id);
            }
            // Both profiles must already exist; SingleAsync throws if either is missing or
            // duplicated.
            var registerProfileId = await ProfileId("Register_HH");
            var managerProfileId = await ProfileId("NORVATEC_Admin_Manager");
            // Local helper that blocks on CreateEmployee's task with Result, so the three
            // employees are created one after another while the lock is held.
            int NewEmp(string name, string? user, int? profileId) => CreateEmployee(name, user, profileId, unitId, businessUnitId, jobTitleId, currencyId, countryId).Result;
            var registrant = NewEmp("Hilda", "hilda.hh", registerProfileId);
            var provided = NewEmp("Pablo", null, null);
            var manager = NewEmp("Marta", "marta.hh", managerProfileId);
            // All three leave draft before any hours are recorded or assigned for them.
            foreach (var id in new[] { registrant, provided, manager })
                await Ok(await api.Client.PatchAsync($"api/EmployeSetTempActive/{id}?loggedUserId={Admin}", null));

            using (var db = Context())
            {
                var projectA = await InsertProject(db, "HH Proyecto A", unitId, businessUnitId, regionId);
                var projectB = await InsertProject(db, "HH Proyecto B", unitId, businessUnitId, regionId);
                var from = new DateTime(2020, 1, 1);
                var to = new DateTime(2040, 12, 31);
                // The admin's employee takes the director, sub-director and leader roles on both
                // projects, over a date range that covers every test period.
                foreach (var projectId in new[] { projectA, projectB })
                    foreach (var position in new[] { ProjectPositionEnum.Director, ProjectPositionEnum.SubDirector, ProjectPositionEnum.PmLeader })
                        db.Add(new ProjectStaff { ProjectId = projectId, EmployeeId = adminEmployeeId, Position = position, FromDate = from, ToDate = to });
                // Automatic assignment later splits a period's hours by these two percentages.
                db.Add(new ProjectStaff { ProjectId = projectA, EmployeeId = provided, Position = ProjectPositionEnum.PmSupport, FromDate = from, ToDate = to, WorkingPct = 30 });
                db.Add(new ProjectStaff { ProjectId = projectB, EmployeeId = provided, Position = ProjectPositionEnum.PmSupport, FromDate = from, ToDate = to, WorkingPct = 10 });
                await db.SaveChangesAsync();
                // User ids are read by user name, because employee creation returns only employee
                // ids.
                var registrantUser = (await db.Users.SingleAsync(u => u.Username == "hilda.hh")).Id;
                var managerUser = (await db.Users.SingleAsync(u => u.Username == "marta.hh")).Id;
                return _world = new World(registrant, registrantUser, provided, managerUser, projectA, projectB, currencyId);
            }
        }
        finally
        {
            SeedLock.Release();
        }
    }

    private static async Task<int> ProfileId(string shortName)
    {
        using var db = Context();
        return (await db.Set<Profile>().SingleAsync(p => p.ShortName == shortName)).Id;
    }

    /// <summary>A project row with the catalogs this area reads (client, type and assignment are other areas').</summary>
    private static async Task<int> InsertProject(TelnelorContext db, string name, int unitId, int businessUnitId, int regionId)
    {
        // The connection is opened by hand, so the session setting and the insert run on the same
        // connection; EF Core would otherwise open and close a connection for each command.
        await db.Database.OpenConnectionAsync();
        try
        {
            // Foreign key checks are turned off because the client, project type and assignment
            // ids are fixed at 1, and those rows are not inserted here.
            await db.Database.ExecuteSqlRawAsync("SET FOREIGN_KEY_CHECKS = 0");
            // The {0} to {5} placeholders become parameters bound in order to the values listed
            // after the SQL.
            await db.Database.ExecuteSqlRawAsync(
                "INSERT INTO Projects (AssignmentId, ClientId, ProjectTypeId, RegionId, TelnelorBusinessUnitId, TelnelorUnitId, ClientPaymentTerms, EntityStatus, StartDate, EstimatedEndDate, HardCosts, SoftCosts, ProjectName, ProjectProcurementType, SquareMeters) " +
                "VALUES (1, 1, 1, {0}, {1}, {2}, 30, 1, {3}, {4}, 0, 0, {5}, 1, 0)",
                regionId, businessUnitId, unitId, new DateTime(2020, 1, 1), new DateTime(2040, 12, 31), name);
            // Checks are turned back on before the connection closes, so later commands on it are
            // checked again.
            await db.Database.ExecuteSqlRawAsync("SET FOREIGN_KEY_CHECKS = 1");
        }
        finally
        {
            await db.Database.CloseConnectionAsync();
        }
        // The new id is found by project name, and each call passes a different name.
        return await db.Set<Project>().Where(p => p.ProjectName == name).Select(p => p.Id).SingleAsync();
    }

    private async Task<int> CreateEmployee(string name, string? userName, int? profileId, int unitId, int businessUnitId, int jobTitleId, int currencyId, int countryId)
    {
        var employee = ApiFixture.NewEmployee(name, "Horas", unitId, businessUnitId, jobTitleId, currencyId, countryId, userName, profileId);
        var response = await api.Client.PostAsJsonAsync($"api/EmployeeCreate?loggedUserId={Admin}", employee);
        // The response body is the failure message, so an unexpected refusal shows its reason.
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
        var body = await response.Content.ReadFromJsonAsync<Dictionary<string, object>>();
        return int.Parse(body!["Id"].ToString()!);
    }

    private async Task<int> CreatePeriod(short year, byte month, byte hours = 160)
    {
        var response = await api.Client.PostAsJsonAsync($"api/ManHoursPeriodCreate?loggedUserId={Admin}",
            new ManHoursPeriodCreateData { Year = year, Month = month, Hours = hours, DueDate = DateTime.Today.AddYears(5), Percent = 0.43m });
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
        var body = await response.Content.ReadFromJsonAsync<Dictionary<string, object>>();
        // Creation answers with a success message as well as the id, and both are checked.
        Assert.Equal("Se ha activado el periodo actual correctamente", body!["Message"].ToString());
        return int.Parse(body["Id"].ToString()!);
    }

    /// <summary>
    /// StatusId defaults to 1; the review tests pass 0, the status their review flow starts from.
    /// </summary>
    private async Task<int> CreateHours(World w, int periodId, int projectId, decimal hours, int loggedUserId, byte statusId = 1)
    {
        var response = await api.Client.PostAsJsonAsync($"api/ManHoursCreate?loggedUserId={loggedUserId}",
            new ManHoursCreateData { EmployeeId = w.RegistrantEmployeeId, ManHoursPeriodId = periodId, ProjectId = projectId, Hours = hours, Comments = "captura", StatusId = statusId });
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
        var body = await response.Content.ReadFromJsonAsync<Dictionary<string, object>>();
        return int.Parse(body!["Id"].ToString()!);
    }

    private static async Task<ProblemDetails> Refused(HttpResponseMessage response)
    {
        // Same as the employee-test check, but with the body as the failure message.
        Assert.True(response.StatusCode == HttpStatusCode.BadRequest, await response.Content.ReadAsStringAsync());
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    private async Task Ok(HttpResponseMessage response) =>
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());

    private Task<List<ManHoursProjectListItem>?> EmployeeDetail(int employeeId, int periodId) =>
        api.Client.GetFromJsonAsync<List<ManHoursProjectListItem>>($"api/ManHoursEmployeeDetailList?employeeId={employeeId}&manHoursPeriodId={periodId}");

    [Fact]
    public async Task Period_CreateListSelectUpdate()
    {
        await Seed();
        var id = await CreatePeriod(2031, 3);

        var list = await api.Client.GetFromJsonAsync<List<ManHoursPeriodListItem>>("api/ManHoursPeriodList");
        var item = list!.Single(p => p.Id == id);
        // The list shows the period with its 160 hours and not closed.
        Assert.Equal(160, item.Hours);
        Assert.False(item.Closed);

        var update = await api.Client.PutAsJsonAsync($"api/ManHoursPeriodUpdate?loggedUserId={Admin}",
            new ManHoursPeriodUpdateData { Id = id, Hours = 150, DueDate = new DateTime(2031, 4, 5, 13, 30, 0), Percent = 0.5m });
        await Ok(update);

        var selected = await api.Client.GetFromJsonAsync<ManHoursPeriodSelectData>($"api/ManHoursPeriodById/{id}");
        Assert.Equal(150, selected!.Hours);
        Assert.Equal(new DateTime(2031, 4, 5), selected.DueDate);
        Assert.Equal(2031, selected.Year);
        Assert.Equal(3, selected.Month);
        // Only a NORVATEC_Admin_Manager changes the percent; the admin does not.
        Assert.Equal(0.43m, selected.Percent);

        // Seed returns the cached world on a second call without inserting anything.
        var w = await Seed();
        var employees = await api.Client.GetFromJsonAsync<List<ManHoursEmployeeListItem>>($"api/ManHoursEmployeeList?manHoursPeriodId={id}&loggedUserId={w.ManagerUserId}");
        // The manager sees the employees who cannot record their own hours.
        Assert.Contains(employees!, e => e.EmployeeName.StartsWith("PABLO HORAS"));
        Assert.DoesNotContain(employees!, e => e.EmployeeName.StartsWith("HILDA HORAS"));
    }

    [Fact]
    public async Task Period_SameMonthTwice_OrUnknownUser_IsRefused()
    {
        await Seed();
        await CreatePeriod(2031, 4);
        var again = await Refused(await api.Client.PostAsJsonAsync($"api/ManHoursPeriodCreate?loggedUserId={Admin}",
            new ManHoursPeriodCreateData { Year = 2031, Month = 4, Hours = 160, DueDate = DateTime.Today }));
        Assert.Equal("Error al activar el periodo actual", again.Title);
        Assert.Equal("Existe un registro del periodo especificado", again.Detail);

        var unknown = await Refused(await api.Client.PostAsJsonAsync("api/ManHoursPeriodCreate?loggedUserId=999999",
            new ManHoursPeriodCreateData { Year = 2031, Month = 5, Hours = 160, DueDate = DateTime.Today }));
        Assert.Equal("El usuario autenticado no es válido", unknown.Detail);
    }

    [Fact]
    public async Task Capture_CreateSelectListUpdateDelete()
    {
        var w = await Seed();
        var periodId = await CreatePeriod(2031, 6);
        // 100 of the period's 160 hours go to project A.
        var id = await CreateHours(w, periodId, w.ProjectA, 100, w.RegistrantUserId);

        var selected = await api.Client.GetFromJsonAsync<ManHoursSelectData>($"api/ManHoursById/{id}");
        Assert.Equal(100, selected!.Hours);
        var extended = await api.Client.GetFromJsonAsync<ManHoursExtendedSelectData>($"api/ManHoursExtendedById/{id}");
        Assert.NotNull(extended);
        var own = await api.Client.GetFromJsonAsync<ManHoursProjectSelectData>($"api/ManHoursForGeneralEmployeeById/{id}");
        Assert.Equal("HH PROYECTO A", own!.ProjectName);

        var mine = await api.Client.GetFromJsonAsync<List<ManHoursProjectListItem>>($"api/ManHoursForGeneralEmployeeList?loggedUserId={w.RegistrantUserId}&manHoursPeriodId={periodId}");
        // The registrant's own list and the employee detail list both show the single capture.
        Assert.Equal(id, mine!.Single().Id);
        Assert.Equal(id, (await EmployeeDetail(w.RegistrantEmployeeId, periodId))!.Single().Id);

        // More hours than the period has are refused.
        var tooMany = await Refused(await api.Client.PostAsJsonAsync($"api/ManHoursCreate?loggedUserId={w.RegistrantUserId}",
            new ManHoursCreateData { EmployeeId = w.RegistrantEmployeeId, ManHoursPeriodId = periodId, ProjectId = w.ProjectB, Hours = 61, Comments = "", StatusId = 1 }));
        Assert.Equal("El total de horas es mayor a las horas hábiles", tooMany.Detail);

        // Moving the hours to project B keeps the record and changes its project.
        await Ok(await api.Client.PutAsJsonAsync($"api/ManHoursUpdate?loggedUserId={w.RegistrantUserId}",
            new ManHoursUpdateData { ManHoursId = id, EmployeeId = w.RegistrantEmployeeId, ProjectId = w.ProjectB, Hours = 80, Comments = "movida" }));
        // The update keeps the same record: the detail list still has a single row, now with new
        // hours and upper-cased comments.
        var moved = (await EmployeeDetail(w.RegistrantEmployeeId, periodId))!.Single();
        Assert.Equal("HH PROYECTO B", moved.ProjectName);
        Assert.Equal(80, moved.Hours);
        Assert.Equal("MOVIDA", moved.Comments);

        await Ok(await api.Client.DeleteAsync($"api/ManHoursDelete/{id}?loggedUserId={w.RegistrantUserId}"));
        // After deletion the employee has no captures left in the period.
        Assert.Empty((await EmployeeDetail(w.RegistrantEmployeeId, periodId))!);

        // Once the due date has passed, pending hours of the open period are deleted only by NORVATEC or Admin.
        id = await CreateHours(w, periodId, w.ProjectA, 10, w.RegistrantUserId);
        // Moving the due date to yesterday makes the period past due while it is still open.
        await Ok(await api.Client.PutAsJsonAsync($"api/ManHoursPeriodUpdate?loggedUserId={Admin}",
            new ManHoursPeriodUpdateData { Id = periodId, Hours = 160, DueDate = DateTime.Today.AddDays(-1) }));
        // The registrant can no longer delete the capture, but the admin still can.
        var late = await Refused(await api.Client.DeleteAsync($"api/ManHoursDelete/{id}?loggedUserId={w.RegistrantUserId}"));
        Assert.Equal("El registro tiene un status que no permite la acción", late.Detail);
        await Ok(await api.Client.DeleteAsync($"api/ManHoursDelete/{id}?loggedUserId={Admin}"));
    }

    [Fact]
    public async Task Capture_WithoutHours_IsRefusedByTheValidator()
    {
        var w = await Seed();
        var problem = await Refused(await api.Client.PostAsJsonAsync($"api/ManHoursCreate?loggedUserId={Admin}",
            new ManHoursCreateData { EmployeeId = w.RegistrantEmployeeId, ManHoursPeriodId = 1, ProjectId = w.ProjectA, Hours = 0.5m, Comments = "" }));
        Assert.Contains("Debe especificar una cantidad de horas válidas", problem.Detail);
    }

    /// <summary>
    /// Finds one row in the admin's reviewer list; Single throws, failing the test, if the row is
    /// missing.
    /// </summary>
    private async Task<string> ReviewerStatus(int periodId, int id) =>
        (await api.Client.GetFromJsonAsync<List<ManHoursListItem>>($"api/ManHoursByReviewerList?loggedUserId={Admin}&periodId={periodId}"))!.Single(h => h.Id == id).Status;

    private Task<List<ManHoursListItem>?> ResponsibleList(int periodId) =>
        api.Client.GetFromJsonAsync<List<ManHoursListItem>>($"api/ManHoursByResponsibleList?periodId={periodId}");

    [Fact]
    public async Task Review_ThePeriodStepFollowsItsHoursUpToTheResponsibleList()
    {
        var w = await Seed();
        var periodId = await CreatePeriod(2032, 2);
        // Status 0 puts the capture at the start of the review flow.
        var id = await CreateHours(w, periodId, w.ProjectA, 40, w.RegistrantUserId, statusId: 0);

        // The operational admin sends the hours on; the admin of the employee's business unit approves next.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApproveByOperational?periodId={periodId}&loggedUserId={Admin}", null));
        var pending = await api.Client.GetFromJsonAsync<List<ManHoursPending>>("api/ManHoursPending");
        // The admin's employee is the business unit admin set in Seed, so the approver name begins
        // with the admin's name.
        Assert.StartsWith("SYSTEM ADMINISTRATOR", pending!.Single(p => p.Id == id).Approver);
        Assert.Equal("Pendiente", await ReviewerStatus(periodId, id));

        // Each pending approval moves the hours one status on, and the period's step follows them.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApprovePending?loggedUserId={Admin}", null));
        // The first pending approval moves the hours to the operational review status, and they
        // are not yet in the responsible list.
        Assert.Equal("Revisado por Op. Admin", await ReviewerStatus(periodId, id));
        Assert.Empty((await ResponsibleList(periodId))!);

        // The second approval reaches the leader-reviewed status, and only then does the row
        // appear in the responsible list.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApprovePending?loggedUserId={Admin}", null));
        Assert.Equal("Revisado por el Líder", await ReviewerStatus(periodId, id));
        Assert.Equal(id, (await ResponsibleList(periodId))!.Single().Id);

        // The leader approves only pending, approved or rejected hours.
        var refused = await Refused(await api.Client.PatchAsync($"api/ManHoursApproveByLeader?periodId={periodId}&loggedUserId={Admin}", null));
        Assert.Equal("Existen registros con status que no permiten la acción", refused.Detail);
    }

    [Fact]
    public async Task Review_LeaderThenHHResponsibleThenNorvatecCloseThePeriod()
    {
        var w = await Seed();
        var periodId = await CreatePeriod(2032, 1);
        var id = await CreateHours(w, periodId, w.ProjectA, 40, w.RegistrantUserId, statusId: 0);

        // Sends the hours on to the leader step before the permission check below.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApproveByOperational?periodId={periodId}&loggedUserId={Admin}", null));
        // Someone without a reviewer profile cannot approve as leader.
        var denied = await Refused(await api.Client.PatchAsync($"api/ManHoursApproveByLeader?periodId={periodId}&loggedUserId={w.RegistrantUserId}", null));
        Assert.Equal("El usuario autenticado no tiene los permisos para la acción", denied.Detail);

        // The admin holds a reviewer profile, so the leader approval succeeds and marks the hours
        // approved.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApproveByLeader?periodId={periodId}&loggedUserId={Admin}", null));
        Assert.Equal("Aprobado", await ReviewerStatus(periodId, id));

        // The man-hours responsible step follows leader approval.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApproveByOperationalHH?periodId={periodId}&loggedUserId={Admin}", null));
        Assert.Equal("Revisado por Resp. HH", await ReviewerStatus(periodId, id));

        // With one capture in the period, the report and the extended list each show exactly one
        // row.
        var report = await api.Client.GetFromJsonAsync<List<ManHoursReportListItem>>($"api/ManHoursReportList?manHoursPeriodId={periodId}");
        Assert.Single(report!);
        var extended = await api.Client.GetFromJsonAsync<List<ManHoursExtendedListItem>>($"api/ManHoursExtendedAdvancedList?manHoursPeriodId={periodId}");
        Assert.Single(extended!);

        // The final approval closes the period and gives the hours their last review status.
        await Ok(await api.Client.PatchAsync($"api/ManHoursApproveByNorvatec?periodId={periodId}&loggedUserId={Admin}", null));
        var period = await api.Client.GetFromJsonAsync<ManHoursPeriodSelectData>($"api/ManHoursPeriodById/{periodId}");
        Assert.True(period!.Closed);
        Assert.Equal("Revisado por NORVATEC Admin.", (await EmployeeDetail(w.RegistrantEmployeeId, periodId))!.Single().Status);

        // A closed period takes no more hours and no changes.
        var closed = await Refused(await api.Client.PostAsJsonAsync($"api/ManHoursCreate?loggedUserId={w.RegistrantUserId}",
            new ManHoursCreateData { EmployeeId = w.RegistrantEmployeeId, ManHoursPeriodId = periodId, ProjectId = w.ProjectB, Hours = 8, Comments = "", StatusId = 1 }));
        Assert.Equal("El periodo se encuentra cerrado y no se puede registrar más HH", closed.Detail);
        var frozen = await Refused(await api.Client.PutAsJsonAsync($"api/ManHoursPeriodUpdate?loggedUserId={Admin}",
            new ManHoursPeriodUpdateData { Id = periodId, Hours = 100, DueDate = DateTime.Today }));
        Assert.Equal("El periodo está cerrado y no puede modificarse", frozen.Detail);
    }

    [Fact]
    public async Task AutomaticAssign_SpreadsHoursByStaffShare_ThenSalariesAreSeenAndUpdated()
    {
        var w = await Seed();
        var periodId = await CreatePeriod(2032, 5);
        // Automatic assignment spreads the 160 hours over the staffed projects by working percent:
        // 160 × 30 / 40 = 120 for project A and 160 × 10 / 40 = 40 for project B.
        await Ok(await api.Client.PatchAsync($"api/ManHoursAutomaticAssign?periodId={periodId}&loggedUserId={Admin}", null));

        var rows = (await EmployeeDetail(w.ProvidedEmployeeId, periodId))!;
        Assert.Equal(120, rows.Single(r => r.ProjectName == "HH PROYECTO A").Hours);
        Assert.Equal(40, rows.Single(r => r.ProjectName == "HH PROYECTO B").Hours);

        // Run again: the employee already has hours, so nothing is added.
        await Ok(await api.Client.PatchAsync($"api/ManHoursAutomaticAssign?periodId={periodId}&loggedUserId={Admin}", null));
        Assert.Equal(2, (await EmployeeDetail(w.ProvidedEmployeeId, periodId))!.Count);

        var employees = await api.Client.GetFromJsonAsync<List<ManHoursEmployeeListItem>>($"api/ManHoursEmployeeList?manHoursPeriodId={periodId}&loggedUserId={w.ManagerUserId}");
        // The man-hours employee id is not the employee id; it is taken from the manager's list
        // and used for the select and the salary update.
        var manHoursEmployeeId = employees!.Single(e => e.EmployeeName.StartsWith("PABLO HORAS")).Id;
        var byId = await api.Client.GetFromJsonAsync<ManHoursEmployeeSelectData>($"api/ManHoursEmployeeById/{manHoursEmployeeId}");
        Assert.NotNull(byId);

        // The manager user holds the profile that may change salaries.
        await Ok(await api.Client.PatchAsJsonAsync($"api/ManHoursSalaryUpdate?loggedUserId={w.ManagerUserId}",
            new ManHoursSalaryUpdateData { Id = manHoursEmployeeId, SalaryCw = 1000, SalaryNorvatec = 1500, CurrencyTypeId = w.CurrencyTypeId }));
        var salary = await api.Client.GetFromJsonAsync<ManHoursSalarySelectData>($"api/ManHoursSalaryView?employeeId={w.ProvidedEmployeeId}&periodId={periodId}");
        Assert.Equal(1500, salary!.SalaryNorvatec);
        // The currency short description was stored in lower case and comes back in upper case.
        Assert.Equal("HHP", salary.Currency);

        // Only the NORVATEC manager updates salaries.
        var denied = await Refused(await api.Client.PatchAsJsonAsync($"api/ManHoursSalaryUpdate?loggedUserId={Admin}",
            new ManHoursSalaryUpdateData { Id = manHoursEmployeeId, SalaryCw = 1, SalaryNorvatec = 1, CurrencyTypeId = w.CurrencyTypeId }));
        Assert.Equal("No tiene permisos para la acción solicitada", denied.Detail);
    }
}
