/*
 * Starts one in-process instance of the real WebApi over a MariaDB database that is rebuilt on
 * each run. The constructor drops and migrates the schema and runs first-admin.sql. Only after
 * that does it point the host at the database and create the factory, so the host starts on
 * prepared data. Test classes in the api collection share this one instance, its Client and its
 * static helpers.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using Persistence.EFCore.DataContext;
using UseCasesDTOs._Common;
using UseCasesDTOs.Employee;

namespace Telnelor.Tests;

/// <summary>
/// The real host over a freshly migrated MariaDB database that holds the first admin user.
/// </summary>
public class ApiFixture : IDisposable
{
    /// <summary>
    /// The database name comes from TELNELOR_TEST_DB when that variable is set, else
    /// TelnelorTestDB; the seeding code and the host use this same string.
    /// </summary>
    public static readonly string ConnectionString =
        "server=127.0.0.1;port=3306;user id=dev_user;password=<password>;OldGuids=true;database="
        + (Environment.GetEnvironmentVariable("TELNELOR_TEST_DB") ?? "TelnelorTestDB");
    /// <summary>
    /// Tests act as this user, which is expected to be the row that first-admin.sql adds.
    /// </summary>
    public const int AdminUserId = 1;

    private readonly WebApplicationFactory<Program> _factory;
    public HttpClient Client { get; }
    public IServiceProvider Services => _factory.Services;

    public ApiFixture()
    {
        using (var context = NewContext())
        {
            // Running EnsureDeleted before Migrate means no rows from an earlier run survive into
            // the assertions.
            context.Database.EnsureDeleted();
            context.Database.Migrate();
        }
        using (var connection = new MySqlConnection(ConnectionString))
        {
            connection.Open();
            // The path is relative to the working directory, so the script has to sit next to the
            // test binaries.
            new MySqlCommand(File.ReadAllText("first-admin.sql"), connection).ExecuteNonQuery();
        }
        // The double underscore maps to the ConnectionStrings:TelnelorDB key in the host's
        // configuration, so this must be set before the factory builds the host.
        Environment.SetEnvironmentVariable("ConnectionStrings__TelnelorDB", ConnectionString);
        _factory = new WebApplicationFactory<Program>();
        Client = _factory.CreateClient();
    }

    /// <summary>A context of the program's own model over the test database, for seeding rows.</summary>
    public static TelnelorContext NewContext() => new(new DbContextOptionsBuilder<TelnelorContext>()
        .UseMySql(ConnectionString, ServerVersion.AutoDetect(ConnectionString)).Options);

    /// <summary>
    /// An EmployeeCreate payload on the given catalogs; with a user name it also asks for a user
    /// account with that profile.
    /// </summary>
    public static EmployeeCreateData NewEmployee(string name, string fatherLastName, int unitId, int businessUnitId, int jobTitleId,
        int currencyId, int countryId, string? userName = null, int? profileId = null) => new()
    {
        Name = name, FatherLastName = fatherLastName, MotherLastName = "Uno", ShortName = name, IdRH = $"RH-{fatherLastName}-{name}",
        HasUserAccount = userName != null, UserName = userName, Password = userName != null ? "Secret#2025" : null,
        ProfileId = profileId, ExtraProfiles = [],
        PersonalContactInfo = new Contact { CellPhone = "5512345678", Email = "personal@example.com" },
        TelnelorContactInfo = new Contact { CellPhone = "5587654321", Email = "" }, TemporalEmail = "temp@example.com",
        TelnelorUnitId = unitId, BusinessUnitId = businessUnitId, EmployeeJobTitleId = jobTitleId, CurrencyTypeId = currencyId,
        EntryDate = new DateTime(2024, 1, 15), DateOfBirth = new DateTime(1990, 5, 10), Sex = "M", MaritalStatusId = 1,
        RFC = "GODE561231GR8", SocialSecurityNumber = "12345678901", CURP = "GODE561231HDFRRN09", Location = "CDMX",
        FirstEmergencyContactName = "Ana", FirstEmergencyContactRelationship = "Madre", FirstEmergencyContactPhone = "5500000000",
        Nationality = "Mexicana", PlaceOfBirth = "CDMX",
        Address = new Address { Street = "Reforma", State = "Estado " + name, CountryId = countryId }
    };

    public void Dispose() => _factory.Dispose();
}

/// <summary>
/// xUnit builds ApiFixture once for all classes in this collection and runs those classes one after
/// another.
/// </summary>
[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture> { }
