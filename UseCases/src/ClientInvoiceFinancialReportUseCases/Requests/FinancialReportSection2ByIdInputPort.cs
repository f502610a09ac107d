/*
 * MediatR request for one section 2 entry by id; the entry comes back through OutputPort, not as a
 * response.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection2ByIdInputPort(
	int Section2Id,
	IOutputPort<FinancialReportSection2> OutputPort
) : IRequest;
