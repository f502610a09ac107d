/*
 * MediatR request creating a section 2 entry for LoggedUserId; with no response type, the created
 * entry is reported through OutputPort.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection2CreateInputPort(
	FinancialReportSection2CreateData Section2,
	int LoggedUserId,
	IOutputPort<FinancialReportSection2> OutputPort
) : IRequest;
