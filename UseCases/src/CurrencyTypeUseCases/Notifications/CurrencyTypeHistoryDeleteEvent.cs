/*
 * MediatR notification record pairing a CurrencyTypeHistory with the DeletedBy string, compared by
 * value.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;


namespace UseCases.CurrencyTypeUseCases.Notifications
{
  public record CurrencyTypeHistoryDeleteEvent(CurrencyTypeHistory CurrencyType, string DeletedBy) : INotification;
}
