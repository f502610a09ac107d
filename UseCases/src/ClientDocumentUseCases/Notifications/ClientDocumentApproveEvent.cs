/*
 * MediatR notification pairing a ClientDocument with the ApprovedBy string, delivered to every
 * handler registered for it.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientDocumentUseCases.Notifications
{
    public record ClientDocumentApproveEvent(ClientDocument ClientDocument, string ApprovedBy) : INotification
    {
    }
}
