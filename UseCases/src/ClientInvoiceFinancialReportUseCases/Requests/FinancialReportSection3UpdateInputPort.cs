/*
 * MediatR command holding Markup, Description and LoggedUserId for one invoice; it has no response
 * value.
 */
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection3UpdateInputPort(
	int InvoiceId,
	decimal Markup,
	string Description,
	int LoggedUserId
) : IRequest;
