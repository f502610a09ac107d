/*
 * MediatR notification pairing a FinancialReportSection2 with a DeletedBy string; every registered
 * handler receives it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection2DeleteEvent(FinancialReportSection2 Section2, string DeletedBy) : INotification;
