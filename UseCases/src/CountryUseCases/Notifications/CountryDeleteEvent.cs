/*
 * MediatR notification pairing a deleted Country with its DeletedBy string.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.CountryUseCases.Notifications;

public record CountryDeleteEvent
(
    Country Country,
    string DeletedBy
) : INotification;
