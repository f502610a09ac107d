/*
 * Splits a master invoice's financial report into four totals: Section1 and Section2 amounts, with
 * Section2 split into a base and a markup part. Content holds them in a fixed order: section 1,
 * section 2, section 3, grand total.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;

namespace Presenters.ClientInvoiceFinancialReportPresenters;

public class FinancialReportGrandTotalPresenter : IPresenter<ClientInvoiceMaster, List<decimal>>
{
    public List<decimal> Content { get; private set; }

    public void Handle(ClientInvoiceMaster response)
    {
        var section1Total = response.Section1.Sum(p => p.Amount);
        // Treats the Section2 sum as already including the markup. For example, a sum of 110 with
        // a markup of 0.1 gives a base of 100 and a section 3 of 10, so section 2 plus section 3
        // equals the raw sum.
        var section2Total = response.Section2.Sum(p => p.Amount) /
                            (decimal.One + response.FinancialReportSection3MarkupValue);
        var section3Total = section2Total * response.FinancialReportSection3MarkupValue;
        var grandTotal = section1Total + section2Total + section3Total;

        Content =
        [
            section1Total,
            section2Total,
            section3Total,
            grandTotal
        ];
    }
}
