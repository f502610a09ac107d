/*
 * MediatR notification that carries a deleted recognizance issue and who deleted it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceIssueUseCases.Notifications
{
    public record RecognizanceIssueDeletedEvent(RecognizanceIssue RecognizanceIssue, string DeletedBy) : INotification;
}
