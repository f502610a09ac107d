/*
 * MediatR notification record pairing a CurrencyTypeHistory with a CreatedBy string, compared by
 * value.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;


namespace UseCases.CurrencyTypeUseCases.Notifications
{
  public record CurrencyTypeHistoryUpdateEvent(CurrencyTypeHistory CurrencyType, string CreatedBy) : INotification;
}
