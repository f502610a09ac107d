/*
 * Published after an observation is deleted and saved; DeletedBy holds the employee's full name.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceIssueUseCases.Notifications;

public record ClientInvoiceIssueDeleteEvent(ClientInvoiceIssue ClientInvoiceIssue, string DeletedBy) : INotification;
