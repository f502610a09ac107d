/*
 * MediatR request without a response type; the section 1 rows for one client invoice go back
 * through OutputPort.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection1ListInputPort(
	int ClientInvoiceId,
	IOutputPort<IEnumerable<FinancialReportSection1>> OutputPort
) : IRequest;
