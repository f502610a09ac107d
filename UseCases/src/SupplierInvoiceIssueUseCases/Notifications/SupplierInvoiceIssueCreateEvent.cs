/*
 * Notification about a created supplier invoice issue, with CreatedBy naming who created it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceIssueUseCases.Notifications;

public record SupplierInvoiceIssueCreateEvent(SupplierInvoiceIssue SupplierInvoiceIssue, string CreatedBy) : INotification;
