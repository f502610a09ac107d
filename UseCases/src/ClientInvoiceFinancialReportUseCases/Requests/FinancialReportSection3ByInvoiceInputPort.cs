/*
 * MediatR request for one client invoice by id; IRequest has no response value, so any result must
 * go through OutputPort.
 */
#region

using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.ClientInvoice;

#endregion

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection3ByInvoiceInputPort(
	int ClientInvoiceId,
	IOutputPort<ClientInvoiceMaster> OutputPort
) : IRequest;
