using System.Globalization;
using InversionOfControl;
using WebApi;

// The code formats dates with es-US; amounts (":C") follow the same culture.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("es-US");

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddServices(builder.Configuration);
builder.Services.AddControllers(options =>
    {
        options.Filters.Add<UseCaseExceptionFilter>();
        // Nullable is on for every project, but the DTOs' plain string properties are optional.
        options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true;
    })
    .AddApplicationPart(typeof(Controllers.EnumControllers.InvoiceStatusListController).Assembly);

var app = builder.Build();
app.MapControllers();
// Sends the queued e-mails (Email rows not yet sent) once a minute while the program runs.
_ = Task.Run(async () =>
{
    using var timer = new PeriodicTimer(TimeSpan.FromMinutes(1));
    while (await timer.WaitForNextTickAsync(app.Lifetime.ApplicationStopping))
    {
        using var scope = app.Services.CreateScope();
        try { await scope.ServiceProvider.GetRequiredService<App.Services.EmailSendServices>().SendEmails(); }
        catch (Exception ex) { app.Logger.LogError(ex, "Sending the queued e-mails failed"); }
    }
});
app.Run();

public partial class Program { }
