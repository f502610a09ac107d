using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using Persistence.EFCore.DataContext;

namespace Telnelor.Tests;

/// <summary>
/// The real host over a freshly migrated MariaDB database that holds the first admin user.
/// </summary>
public class ApiFixture : IDisposable
{
    public static readonly string ConnectionString =
        "server=127.0.0.1;port=3306;user id=dev_user;password=<password>;OldGuids=true;database="
        + (Environment.GetEnvironmentVariable("TELNELOR_TEST_DB") ?? "TelnelorTestDB");
    public const int AdminUserId = 1;

    private readonly WebApplicationFactory<Program> _factory;
    public HttpClient Client { get; }
    public IServiceProvider Services => _factory.Services;

    public ApiFixture()
    {
        using (var context = NewContext())
        {
            context.Database.EnsureDeleted();
            context.Database.Migrate();
        }
        using (var connection = new MySqlConnection(ConnectionString))
        {
            connection.Open();
            new MySqlCommand(File.ReadAllText("first-admin.sql"), connection).ExecuteNonQuery();
        }
        Environment.SetEnvironmentVariable("ConnectionStrings__TelnelorDB", ConnectionString);
        _factory = new WebApplicationFactory<Program>();
        Client = _factory.CreateClient();
    }

    /// <summary>A context of the program's own model over the test database, for seeding rows.</summary>
    public static TelnelorContext NewContext() => new(new DbContextOptionsBuilder<TelnelorContext>()
        .UseMySql(ConnectionString, ServerVersion.AutoDetect(ConnectionString)).Options);

    public void Dispose() => _factory.Dispose();
}

[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture> { }
