/*
 * MediatR notification pairing an updated Country with its UpdatedBy string.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.CountryUseCases.Notifications;

public record CountryUpdateEvent
(
    Country Country,
    string UpdatedBy
) : INotification;
