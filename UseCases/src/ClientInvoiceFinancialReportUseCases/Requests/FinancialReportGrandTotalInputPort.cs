/*
 * Request by invoice id whose ClientInvoiceMaster result goes to the carried output port.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportGrandTotalInputPort(int InvoiceId, IOutputPort<ClientInvoiceMaster> OutputPort) : IRequest;
