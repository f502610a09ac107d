/*
 * Carries the changed issue data and the acting user's id; returns nothing.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.SupplierInvoiceIssueUseCases.Requests;

public record SupplierInvoiceIssueUpdateInputPort(IssueUpdateData SupplierInvoiceIssue, int LoggedUserId) : IRequest;
