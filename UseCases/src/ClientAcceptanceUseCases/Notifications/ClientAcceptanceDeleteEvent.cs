/*
 * MediatR notification carrying a deleted client acceptance and who deleted it.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.ClientAcceptanceUseCases.Notifications;

public record ClientAcceptanceDeleteEvent(ClientAcceptanceBy ClientAcceptance, string DeletedBy) : INotification;
