/*
 * Delete request for a FinancialReportSection1, carrying its id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public record FinancialReportSection1DeleteInputPort(int Section1Id, int LoggedUserId) : IRequest;
