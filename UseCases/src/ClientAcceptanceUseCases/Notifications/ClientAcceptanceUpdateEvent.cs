/*
 * MediatR notification carrying an updated client acceptance and who updated it.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.ClientAcceptanceUseCases.Notifications;

public record ClientAcceptanceUpdateEvent(ClientAcceptanceBy ClientAcceptance, string UpdatedBy) : INotification;
