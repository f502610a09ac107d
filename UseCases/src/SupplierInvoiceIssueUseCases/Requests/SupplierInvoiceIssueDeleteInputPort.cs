/*
 * Names the supplier invoice issue to delete and the acting user; returns nothing.
 */
using MediatR;

namespace UseCases.SupplierInvoiceIssueUseCases.Requests;

public record SupplierInvoiceIssueDeleteInputPort(int SupplierInvoiceIssueId, int LoggedUserId) : IRequest;
