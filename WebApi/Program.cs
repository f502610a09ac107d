using InversionOfControl;
using WebApi;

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
app.Run();

public partial class Program { }
