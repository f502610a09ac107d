/*
 * Notification about a deleted supplier invoice issue, with DeletedBy naming who deleted it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceIssueUseCases.Notifications;

public record SupplierInvoiceIssueDeleteEvent(SupplierInvoiceIssue SupplierInvoiceIssue, string DeletedBy) : INotification;
