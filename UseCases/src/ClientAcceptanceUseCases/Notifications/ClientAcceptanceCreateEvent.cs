/*
 * MediatR notification carrying a created client acceptance and who created it.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.ClientAcceptanceUseCases.Notifications;

public record ClientAcceptanceCreateEvent(ClientAcceptanceBy ClientAcceptance, string CreatedBy) : INotification;
