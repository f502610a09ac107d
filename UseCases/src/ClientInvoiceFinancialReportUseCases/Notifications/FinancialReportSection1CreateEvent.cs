/*
 * MediatR notification pairing a FinancialReportSection1 with a CreatedBy string; every registered
 * handler receives it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection1CreateEvent(FinancialReportSection1 Section1, string CreatedBy) : INotification;
