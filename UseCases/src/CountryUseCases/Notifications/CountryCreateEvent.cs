/*
 * MediatR notification pairing a created Country with its CreatedBy string.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.CountryUseCases.Notifications;

public record CountryCreateEvent
(
    Country Country,
    string CreatedBy
) : INotification;
