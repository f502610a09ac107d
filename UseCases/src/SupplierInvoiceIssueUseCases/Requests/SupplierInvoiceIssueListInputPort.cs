/*
 * Asks for the issues of one supplier invoice; they reach the caller through OutputPort as a list.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierInvoiceIssueUseCases.Requests;

public record SupplierInvoiceIssueListInputPort(int SupplierInvoiceId, IOutputPort<IEnumerable<Issue>> OutputPort) : IRequest;
