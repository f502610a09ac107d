/*
 * Asks for one supplier invoice issue by Id; it is delivered to OutputPort as an Issue.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierInvoiceIssueUseCases.Requests;

public record SupplierInvoiceIssueByIdInputPort(int Id, IOutputPort<Issue> OutputPort) : IRequest;
