/*
 * MediatR request with no response value, carrying an id and an output port typed for one Issue.
 */
using MediatR;
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;

namespace UseCases.RecognizanceIssueUseCases.Requests
{
    public record RecognizanceIssueByIdInputPort (int Id, IOutputPort<Issue> OutputPort): IRequest;
}
