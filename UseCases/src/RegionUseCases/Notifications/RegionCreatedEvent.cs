/*
 * MediatR notification carrying the created Region and a CreatedBy string, delivered to every
 * registered handler when published.
 */
namespace UseCases.RegionUseCases.Notifications;

using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;

public record RegionCreatedEvent(Region Region, string CreatedBy) : INotification;
