/*
 * Published after a new observation is saved; CreatedBy receives the creating employee's full
 * name.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceIssueUseCases.Notifications;

public record ClientInvoiceIssueCreateEvent(ClientInvoiceIssue ClientInvoiceIssue, string CreatedBy) : INotification;
