/*
 * MediatR notification pairing a FinancialReportSection1 with a DeletedBy string; every registered
 * handler receives it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection1DeleteEvent(FinancialReportSection1 Section1, string DeletedBy) : INotification;
