using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Requests;

/// <summary>
/// Carries the data for one new section 1 line; ProjectId and InvoiceMasterId read from Section1,
/// which must be set.
/// </summary>
public sealed class FinancialReportSection1CreateInputPort : RequestFragment<FinancialReportSection1CreateData, FinancialReportSection1>
{
    #region Members

    public int ProjectId => Section1!.ProjectId;

    public int? InvoiceMasterId => Section1!.InvoiceMasterId;

    #endregion
}
