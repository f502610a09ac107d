/*
 * Carries the section 1 data, the logged-in user's id and the output port that receives the
 * created entity, as a MediatR request with no response.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

public sealed record FinancialReportSection1CreateInputPort(FinancialReportSection1CreateData Section1, int LoggedUserId, IOutputPort<FinancialReportSection1> OutputPort) : IRequest
{
    #region Members

    /// <summary>
    /// Reading these shortcuts throws if Section1 is null.
    /// </summary>
    public int ProjectId => Section1!.ProjectId;

    public int? InvoiceMasterId => Section1!.InvoiceMasterId;

    #endregion
}
