/*
 * MediatR notification pairing a FinancialReportSection2 with an UpdatedBy string; every
 * registered handler receives it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Notifications;

public record FinancialReportSection2UpdateEvent(FinancialReportSection2 Section2, string UpdatedBy) : INotification;
