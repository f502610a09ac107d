/*
 * MediatR notification carrying a ClientDocument being deleted, together with the whole logged-in
 * User object rather than just a name string.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientDocumentUseCases.Notifications
{
    public record ClientDocumentDeleteEvent(ClientDocument ClientDocument, BELROREN.Domain.POCOEntities.User LoggedUser) : INotification
    {
    }
}
