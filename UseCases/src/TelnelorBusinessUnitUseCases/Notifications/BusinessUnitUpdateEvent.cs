/*
 * MediatR notification that pairs an updated business unit with the UpdatedBy string for its
 * handlers.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.TelnelorBusinessUnitUseCases.Notifications
{
    public record BusinessUnitUpdateEvent(TelnelorBusinessUnit BusinessUnit, string UpdatedBy) : INotification;
}
