using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.CurrencyTypeUseCases.Notifications;

/// <summary>
/// Event triggered when a currency type is successfully created.
/// </summary>
public record CurrencyTypeCreateEvent(CurrencyType CurrencyType, string CreatedBy) : INotification;
