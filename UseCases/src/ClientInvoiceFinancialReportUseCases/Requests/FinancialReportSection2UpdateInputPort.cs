/*
 * MediatR request carrying section 2 changes and the requesting user's id; it has no response.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection2UpdateInputPort(
	FinancialReportSection2UpdateData Section2,
	int LoggedUserId
) : IRequest;
