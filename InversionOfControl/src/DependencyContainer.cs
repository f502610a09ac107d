/*
 * Registers the database context, repositories, MediatR handlers with a validation pipeline, and
 * email and notification services in the given service collection, reading the connection string
 * and email settings from configuration. It returns the same collection so startup code can chain
 * further calls.
 */
using BELROREN.Domain.Interfaces;
using Domain.Services.Email;
using Domain.Services.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Persistence.EFCore.DataContext;
using Persistence.EFCore.Repositories;

namespace InversionOfControl;

public static class DependencyContainer
{
    public static IServiceCollection AddServices(this IServiceCollection services, IConfiguration configuration)
    {
        string connectionString = configuration.GetConnectionString("TelnelorDB");
        // AutoDetect connects to the MySQL server to read its version, so the database must be
        // reachable when this method runs.
        ServerVersion? serverVersion = ServerVersion.AutoDetect(connectionString);

        services.AddDbContext<TelnelorContext>(options =>
        {
            options.UseMySql(connectionString, serverVersion, mySqlOptions =>
            {
                // Split queries load each included collection in a separate SQL statement instead
                // of one wide join.
                mySqlOptions.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery);
            });
        }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        services.AddScoped<ITelnelorReadRepository, TelnelorReadRepository>();
        services.AddScoped<ITelnelorRepository, TelnelorRepository>();
        services.AddScoped<IUnitOfWork, UnitOfWork>();

        services.AddMediatR(typeof(UseCases.ClientAcceptanceUseCases.RequestHandlers.ClientAcceptanceSimpleListInteractor));
        services.AddValidatorsFromAssembly(typeof(UseCases.ClientUseCases.Validators.ClientSelectByIdValidator).Assembly);
        // This open generic registration adds the validation behavior to the pipeline of every
        // MediatR request type.
        services.AddTransient(typeof(IPipelineBehavior<,>), typeof(UseCases._Common.Behaviors.ValidationBehavior<,>));

        services.Configure<EmailSettings>(configuration.GetSection("EmailSettings"));
        services.AddScoped<IEmailEngine, Domain.Services.EmailEngine>();
        services.AddScoped<IEmailService, App.Services.EmailService>();
        services.AddScoped<INotificationService, App.Services.NotificationService>();
        services.AddScoped<IEventLogService, App.Services.EventLogService>();
        // This is registered by its concrete class, with no interface, so consumers must ask for
        // the class itself.
        services.AddScoped<App.Services.EmailSendServices>();

        return services;
    }
}
