/*
 * Gives the EF Core design-time tools a TelnelorContext set up for a fixed local MySQL database,
 * with no dependence on application startup.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Persistence.EFCore.DataContext;

public class TelnelorContextFactory : IDesignTimeDbContextFactory<TelnelorContext>
{
    public TelnelorContext CreateDbContext(string[] args)
    {
        var optionsBuilder = new DbContextOptionsBuilder<TelnelorContext>();
        const string connectionString = "server=localhost;user id=dev_user;password=<password>;port=3306;database=TelnelorDevDB;OldGuids=true;";
        // AutoDetect opens a connection to read the server version, so the tools fail if that
        // server is unreachable.
        var version = ServerVersion.AutoDetect(connectionString);

        optionsBuilder.UseMySql(
            connectionString,
            version
        );

        return new TelnelorContext(optionsBuilder.Options);
    }
}
