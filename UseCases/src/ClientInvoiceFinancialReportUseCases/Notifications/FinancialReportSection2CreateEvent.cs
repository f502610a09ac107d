/*
 * MediatR notification pairing a FinancialReportSection2 with a CreatedBy string; every registered
 * handler receives it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection2CreateEvent(FinancialReportSection2 Section2, string CreatedBy) : INotification;
