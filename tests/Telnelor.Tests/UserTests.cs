/*
 * Drives user accounts, the event log, notifications and outgoing mail through the hosted program,
 * mixing HTTP calls on the fixture's client with services resolved from its container. Setup work
 * such as storing employees, forcing a password expiry or queuing mail goes through
 * ITelnelorRepository and IUnitOfWork in a scope of its own, and is saved before the HTTP calls
 * that depend on it. CreateUser chains NewEmployee, the create endpoint and a lookup in the simple
 * list, because the create response is a message string with no id. Problem asserts a 400 and
 * reads the ProblemDetails that the refusal tests compare.
 */
using System.Net;
using System.Net.Http.Json;
using App.Services;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Mail;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using Domain.Services.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using UseCasesDTOs.LogEvent;
using UseCasesDTOs.User;
using UseCasesDTOs.UserNotification;

namespace Telnelor.Tests;

/// <summary>
/// Users, the event log, user notifications and e-mail, through the running program.
/// </summary>
[Collection("api")]
public class UserTests(ApiFixture api)
{
    // Employees come from another area; here they are stored through the program's own repository.
    private async Task<Employee> NewEmployee(string name, string? email = null)
    {
        // The scope bounds the lifetime of the scoped repository and unit of work; the employee is
        // saved before returning, so callers can use its Id.
        using var scope = api.Services.CreateScope();
        // ProfileId 1 is the profile the user lists later show as ACCESO UNIVERSAL; contact info
        // stays null when no e-mail is given.
        var employee = new Employee
        {
            Name = name, FatherLastName = "Prueba", Status = EmployeeStatusEnum.Active, ProfileId = 1,
            TelnelorContactInfo = email is null ? null : new ContactInfo { Email = email }
        };
        await scope.ServiceProvider.GetRequiredService<ITelnelorRepository>().Create(employee);
        await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync();
        return employee;
    }

    private async Task<int> CreateUser(string username)
    {
        Employee employee = await NewEmployee(username);
        var response = await api.Client.PostAsJsonAsync("api/UserCreate?createdByName=admin",
            new UserCreateData { Username = username, Password = "secreto", EmployeeId = employee.Id });
        // The expected text repeats the username as the employee's first name, adds the fixed last
        // name Prueba, and ends in a space.
        Assert.Equal($"El usuario {username} del empleado {username} Prueba ha sido creado correctamente ",
            await response.Content.ReadAsStringAsync());
        var users = await api.Client.GetFromJsonAsync<List<UserSimpleItem>>("api/UserSimpleList");
        // Single throws if the username is missing or listed twice.
        return users!.Single(u => u.Username == username).Id;
    }

    private static async Task<ProblemDetails> Problem(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ProblemDetails>())!;
    }

    [Fact]
    public async Task CreatedUserShowsInTheListsAndSelectAndIsNotExpired()
    {
        int id = await CreateUser("ana");

        var simple = await api.Client.GetFromJsonAsync<List<UserSimpleItem>>("api/UserSimpleList");
        // The full name is the first and last name upper-cased.
        Assert.Equal("ANA PRUEBA", simple!.Single(u => u.Id == id).FullName);
        var advanced = await api.Client.GetFromJsonAsync<List<UserAdvancedItem>>("api/UserAdvancedList");
        Assert.Equal("ACCESO UNIVERSAL", advanced!.Single(u => u.Id == id).ProfileName);
        var user = await api.Client.GetFromJsonAsync<UserSelect>($"api/UserSelectById/{id}");
        Assert.Equal("ana", user!.Username);
        Assert.NotEqual(0, user.EmployeeId);
        // A freshly created user is expected not to be expired.
        Assert.False(await api.Client.GetFromJsonAsync<bool>($"api/IsUserExpired/{id}"));
    }

    [Fact]
    public async Task TheLogOfAUserCreateIsListedPagedFilteredAndSelected()
    {
        int id = await CreateUser("bruno");
        // Local date in yyyy-MM-dd, used as both ends of the range, so only today's entries
        // qualify.
        string today = DateTime.Now.ToString("yyyy-MM-dd");

        var filtered = await api.Client.GetFromJsonAsync<LogEventPageItem>(
            $"api/LogEventListFilteredPaged?entityType=1&entityId={id}&startDate={today}&endDate={today}&currentPage=1&pageSize=10");
        // Filtering by entity type 1 and the user's id leaves exactly one entry, the create, and
        // its payload must not contain a Password key.
        LogEventListItem log = Assert.Single(filtered!.Logs);
        Assert.Equal(1, filtered.RowCount);
        Assert.Contains("bruno", log.EventSummary);
        Assert.DoesNotContain("\"Password\":", log.Payload);

        // The test relies on page 1 with pageSize 100 including the entry just written.
        var paged = await api.Client.GetFromJsonAsync<LogEventPageItem>("api/LogEventListPaged?currentPage=1&pageSize=100");
        Assert.Contains(paged!.Logs, l => l.Id == log.Id);
        var selected = await api.Client.GetFromJsonAsync<LogEventSelect>($"api/LogEventSelectById/{log.Id}");
        Assert.Equal(log.EventSummary, selected!.EventSummary);

        // A range in a past year returns no entries for the same entity.
        var otherDay = await api.Client.GetFromJsonAsync<LogEventPageItem>(
            $"api/LogEventListFilteredPaged?entityType=1&entityId={id}&startDate=2020-01-01&endDate=2020-01-02&currentPage=1&pageSize=10");
        Assert.Empty(otherDay!.Logs);
    }

    [Fact]
    public async Task UserCreateRefusesATakenUsernameAndAnUnknownEmployee()
    {
        await CreateUser("carla");
        Employee employee = await NewEmployee("otra");

        // The upper-case form of the first username is still refused, so the username check
        // ignores case.
        var taken = await Problem(await api.Client.PostAsJsonAsync("api/UserCreate?createdByName=admin",
            new UserCreateData { Username = "CARLA", Password = "x", EmployeeId = employee.Id }));
        Assert.Equal("Existe un colaborador con la cuenta de usuario especificada", taken.Detail);
        // Employee 999999 is expected not to exist.
        var unknown = await Problem(await api.Client.PostAsJsonAsync("api/UserCreate?createdByName=admin",
            new UserCreateData { Username = "nadie", Password = "x", EmployeeId = 999999 }));
        Assert.Equal("El colaborador especificado no es válido", unknown.Detail);
        var select = await Problem(await api.Client.GetAsync("api/UserSelectById/999999"));
        Assert.Equal("El registro no existe", select.Detail);
    }

    [Fact]
    public async Task AUserWithAPastPasswordExpiryOrNoUserIsExpired()
    {
        int id = await CreateUser("dario");
        using (var scope = api.Services.CreateScope())
        {
            var repository = scope.ServiceProvider.GetRequiredService<ITelnelorRepository>();
            User user = await repository.SingleOrDefault<User>(u => u.Id == id);
            // A point one day back in UTC puts the expiry in the past; loading and saving share
            // one scope, so the change is written.
            user.PasswordExpiryUtc = DateTime.UtcNow.AddDays(-1);
            await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync();
        }

        Assert.True(await api.Client.GetFromJsonAsync<bool>($"api/IsUserExpired/{id}"));
        // An unknown user id also reports expired rather than an error.
        Assert.True(await api.Client.GetFromJsonAsync<bool>("api/IsUserExpired/999999"));
    }

    [Fact]
    public async Task ANotificationReachesItsUserWhoMarksItRead()
    {
        // The first argument is passed as null; the notification targets employee 1, whose user
        // the test expects to be the fixture's admin.
        using (var scope = api.Services.CreateScope())
            await scope.ServiceProvider.GetRequiredService<INotificationService>()
                .NotifyByEmployee(null!, 1, new Notification { Title = "Aviso de prueba", Message = "Hola" });
        int admin = ApiFixture.AdminUserId;

        var unread = await api.Client.GetFromJsonAsync<List<UserNotificationSimpleListItem>>($"api/UserNotificationSimpleListByUser/{admin}");
        // Found by title, because the notify call returns no id.
        long id = unread!.Single(n => n.Title == "Aviso de prueba").Id;
        var selected = await api.Client.GetFromJsonAsync<UserNotificationSelect>($"api/UserNotificationSelectById?userId={admin}&notificationId={id}");
        Assert.Equal("Hola", selected!.Message);
        Assert.False(selected.Read);

        (await api.Client.PostAsync($"api/UserNotificationSaveAsRead?userId={admin}&notificationId={id}", null)).EnsureSuccessStatusCode();

        // After the POST marks it read, the simple list no longer returns it, while the advanced
        // list keeps it with Read true.
        unread = await api.Client.GetFromJsonAsync<List<UserNotificationSimpleListItem>>($"api/UserNotificationSimpleListByUser/{admin}");
        Assert.DoesNotContain(unread!, n => n.Id == id);
        var all = await api.Client.GetFromJsonAsync<List<UserNotificationAdvancedListItem>>($"api/UserNotificationAdvancedListByUser/{admin}");
        Assert.True(all!.Single(n => n.Id == id).Read);
    }

    [Fact]
    public async Task NotificationRequestsNeedAUserAndAnExistingNotification()
    {
        // User id 0 counts as not specified.
        var list = await Problem(await api.Client.GetAsync("api/UserNotificationAdvancedListByUser/0"));
        Assert.Equal("Debe especificar el usuario", list.Detail);
        var select = await Problem(await api.Client.GetAsync($"api/UserNotificationSelectById?userId={ApiFixture.AdminUserId}&notificationId=999999"));
        Assert.Equal("El registro no existe", select.Detail);
    }

    [Fact]
    public async Task AQueuedEmailIsReceivedByTheSmtpStandInAndOneWithNoValidAddressStaysUnsent()
    {
        // A GUID in the subject keeps this run's mails apart; the invalid mail's subject starts
        // with the same text, so one StartsWith search finds both.
        string subject = "Prueba " + Guid.NewGuid().ToString("N");
        Employee employee = await NewEmployee("elena", "elena@example.com");
        using (var scope = api.Services.CreateScope())
        {
            await scope.ServiceProvider.GetRequiredService<IEmailService>().NotifyByEmployee(null!, employee.Id, "<p>Hola</p>", subject);
            // A second mail is stored directly with an empty sender and no usable recipient.
            await scope.ServiceProvider.GetRequiredService<ITelnelorRepository>().Create(new Email { From = "", To = "-NO EMAIL-", Subject = subject + " invalid", Body = "x" });
            await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync();
        }

        // Sending runs in a new scope after the save, and the check uses a third scope, so each
        // step reads the database as written.
        using (var scope = api.Services.CreateScope())
            await scope.ServiceProvider.GetRequiredService<EmailSendServices>().SendEmails();

        using (var scope = api.Services.CreateScope())
        {
            var emails = await scope.ServiceProvider.GetRequiredService<ITelnelorReadRepository>().Search<Email>(e => e.Subject!.StartsWith(subject));
            // The valid address is marked sent and the invalid one left unsent.
            Assert.True(emails.Single(e => e.To == "elena@example.com").IsSent);
            Assert.False(emails.Single(e => e.To == "-NO EMAIL-").IsSent);
        }
        // Walks up from the test output directory until the solution file appears, then expects a
        // received-mail file under the repository root that contains the subject.
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Telnelor.slnx"))) root = Path.GetDirectoryName(root)!;
        Assert.Contains(Directory.GetFiles(Path.Combine(root, "stubs/SmtpStub/received")),
            f => File.ReadAllText(f).Contains(subject));
    }

    [Fact]
    public async Task TheTestEndpointReportsHowManyEmployeesItUpdated()
    {
        // Only the body prefix is checked; neither the count nor the status code is.
        var response = await api.Client.PostAsync("api/Test/employees", null);

        Assert.StartsWith("Employees updated: ", await response.Content.ReadAsStringAsync());
    }
}
