/*
 * MediatR notification carrying the deleted Region and a DeletedBy string, delivered to every
 * registered handler when published.
 */
namespace UseCases.RegionUseCases.Notifications;

using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;

public record RegionDeletedEvent(Region Region, string DeletedBy) : INotification;
