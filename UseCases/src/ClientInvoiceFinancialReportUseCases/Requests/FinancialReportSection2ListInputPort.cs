/*
 * MediatR request for the section 2 entries of one invoice; they are returned through OutputPort,
 * not as a response.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection2ListInputPort(
	int InvoiceId,
	IOutputPort<IEnumerable<FinancialReportSection2>> OutputPort
) : IRequest;
