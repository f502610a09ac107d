/*
 * MediatR request keyed by an invoice id and user id; matching projects come back through
 * OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectForRecognizanceSimpleListInputPort(int InvoiceId, int LoggedUserId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;
