/*
 * MediatR notification carrying the updated Region and an UpdatedBy string, delivered to every
 * registered handler when published.
 */
namespace UseCases.RegionUseCases.Notifications;

using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;

public record RegionUpdatedEvent(Region Region, string UpdatedBy) : INotification;
