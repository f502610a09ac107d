using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.CurrencyTypeUseCases.Notifications;

/// <summary>
/// Event triggered when a currency type is successfully deleted.
/// </summary>
public record CurrencyTypeDeleteEvent(CurrencyType CurrencyType, string DeletedBy) : INotification;
