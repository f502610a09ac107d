/*
 * MediatR notification pairing a newly created ClientDocument with the CreatedBy string, delivered
 * to every registered handler.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientDocumentUseCases.Notifications
{
    public record ClientDocumentCreateEvent(ClientDocument ClientDocument, string CreatedBy) : INotification
    {
    }
}
