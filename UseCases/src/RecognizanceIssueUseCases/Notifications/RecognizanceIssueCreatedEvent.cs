/*
 * MediatR notification that carries a newly created recognizance issue and who created it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceIssueUseCases.Notifications
{
    public record RecognizanceIssueCreatedEvent(RecognizanceIssue RecognizanceIssue, string CreatedBy) : INotification;
}
