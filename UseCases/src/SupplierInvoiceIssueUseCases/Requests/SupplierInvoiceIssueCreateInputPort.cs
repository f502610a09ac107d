/*
 * Carries the new issue's data, the supplier invoice it belongs to and the acting user.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.SupplierInvoiceIssueUseCases.Requests;

public record SupplierInvoiceIssueCreateInputPort(IssueCreateData SupplierInvoiceIssue, int SupplierInvoiceId, int LoggedUserId) : IRequest;
