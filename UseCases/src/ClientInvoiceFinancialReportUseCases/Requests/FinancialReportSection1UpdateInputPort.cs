/*
 * MediatR request carrying section 1 changes plus the requesting user's id; it returns nothing.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection1UpdateInputPort(
	FinancialReportSection1UpdateData Section1,
	int LoggedUserId
) : IRequest;
