/*
 * Notification about a solved supplier invoice issue, with SolvedBy naming who solved it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceIssueUseCases.Notifications;

public record SupplierInvoiceIssueSolvedEvent(SupplierInvoiceIssue SupplierInvoiceIssue, string SolvedBy) : INotification;
