/*
 * Carries a created business unit and its creator's name to MediatR notification handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;


namespace UseCases.TelnelorBusinessUnitUseCases.Notifications
{
    public record BusinessUnitCreateEvent(TelnelorBusinessUnit BusinessUnit, string CreatedBy):INotification;
}
