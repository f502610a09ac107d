/*
 * Published only when an observation flips to solved; SolvedBy holds the employee's full name.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceIssueUseCases.Notifications;

public record ClientInvoiceIssueSolveEvent(ClientInvoiceIssue ClientInvoiceIssue, string SolvedBy) : INotification;
