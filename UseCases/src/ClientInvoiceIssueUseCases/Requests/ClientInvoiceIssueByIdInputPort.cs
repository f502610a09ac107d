/*
 * By-id request for one observation, answered through an Issue-typed output port.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceIssueUseCases.Requests;

public record ClientInvoiceIssueByIdInputPort(int Id, IOutputPort<Issue> OutputPort) : IRequest;
