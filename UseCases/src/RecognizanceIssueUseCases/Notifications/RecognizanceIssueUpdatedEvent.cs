/*
 * MediatR notification that carries an updated recognizance issue and who updated it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceIssueUseCases.Notifications
{
    public record RecognizanceIssueUpdatedEvent(RecognizanceIssue RecognizanceIssue, string UpdatedBy) : INotification;
}
