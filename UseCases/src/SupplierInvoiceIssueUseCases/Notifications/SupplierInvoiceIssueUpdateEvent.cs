/*
 * Notification about an updated supplier invoice issue, with UpdatedBy naming who changed it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceIssueUseCases.Notifications;

public record SupplierInvoiceIssueUpdateEvent(SupplierInvoiceIssue SupplierInvoiceIssue, string UpdatedBy) : INotification;
