/*
 * Names the supplier invoice issue to mark solved and the acting user; returns nothing.
 */
using MediatR;

namespace UseCases.SupplierInvoiceIssueUseCases.Requests;

public record SupplierInvoiceIssueSolveInputPort(int SupplierInvoiceIssueId, int LoggedUserId) : IRequest;
