/*
 * List request for the observations of one invoice; its port is typed for Issue items.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceIssueUseCases.Requests;

public record ClientInvoiceIssueAdvancedListInputPort(int ClientInvoiceId, IOutputPort<IEnumerable<Issue>> OutputPort) : IRequest;
