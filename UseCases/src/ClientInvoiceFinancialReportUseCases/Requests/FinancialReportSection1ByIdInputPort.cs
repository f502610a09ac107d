/*
 * By-id request for a FinancialReportSection1, answered through the carried output port.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection1ByIdInputPort(int Section1Id, IOutputPort<FinancialReportSection1> OutputPort) : IRequest;
