/*
 * MediatR notification that pairs a deleted business unit with the DeletedBy string for its
 * handlers.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.TelnelorBusinessUnitUseCases.Notifications
{
    public record BusinessUnitDeleteEvent(TelnelorBusinessUnit BusinessUnit, string DeletedBy) : INotification;
}
