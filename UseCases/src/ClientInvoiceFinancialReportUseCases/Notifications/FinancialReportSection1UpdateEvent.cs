/*
 * MediatR notification pairing a FinancialReportSection1 with an UpdatedBy string; every
 * registered handler receives it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection1UpdateEvent(FinancialReportSection1 Section1, string UpdatedBy) : INotification;
