/*
 * MediatR notification that carries a solved recognizance issue and who solved it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceIssueUseCases.Notifications
{
    public record RecognizanceIssueSolvedEvent(RecognizanceIssue RecognizanceIssue, string SolvedBy) : INotification;
}
