/*
 * Notification for a section 3 update; it carries the whole ClientInvoiceMaster rather than a
 * section entity.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection3UpdateEvent(ClientInvoiceMaster Invoice, string UpdatedBy) : INotification;
