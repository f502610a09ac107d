/*
 * MediatR notification record carrying the CurrencyType entity itself, not its history, plus
 * UpdatedBy.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;


namespace UseCases.CurrencyTypeUseCases.Notifications
{
  public record CurrencyTypeUpdateEvent(CurrencyType CurrencyType, string UpdatedBy) : INotification;
}
