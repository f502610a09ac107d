/*
 * MediatR request deleting one section 2 entry by id, carrying the requesting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection2DeleteInputPort(
	int Section2Id,
	int LoggedUserId
) : IRequest;
