/*
 * Published only when the description really changed; UpdatedBy holds the employee's full name.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceIssueUseCases.Notifications;

public record ClientInvoiceIssueUpdateEvent(ClientInvoiceIssue ClientInvoiceIssue, string UpdatedBy) : INotification;
