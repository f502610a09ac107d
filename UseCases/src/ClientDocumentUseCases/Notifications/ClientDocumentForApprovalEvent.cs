/*
 * MediatR notification pairing a ClientDocument sent for approval with the UpdatedBy string,
 * delivered to every registered handler.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientDocumentUseCases.Notifications
{
    public record ClientDocumentForApprovalEvent(ClientDocument ClientDocument, string UpdatedBy) : INotification { }
}
