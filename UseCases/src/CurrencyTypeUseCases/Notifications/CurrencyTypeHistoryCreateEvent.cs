/*
 * MediatR notification record pairing a CurrencyTypeHistory with the CreatedBy string, compared by
 * value.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;


namespace UseCases.CurrencyTypeUseCases.Notifications
{
  public record CurrencyTypeHistoryCreateEvent(CurrencyTypeHistory CurrencyType, string CreatedBy) : INotification;
}
