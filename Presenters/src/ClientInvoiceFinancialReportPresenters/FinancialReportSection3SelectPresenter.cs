/*
 * Builds the section 3 markup view of one client invoice, with the markup text and rate, a markup
 * amount derived from section 2, and the status as a byte.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section3;

namespace Presenters.ClientInvoiceFinancialReportPresenters
{
    public class FinancialReportSection3SelectPresenter : IPresenter<ClientInvoiceMaster, FinancialReportSection3SelectData>
    {
        public FinancialReportSection3SelectData Content { get; private set; }

        public void Handle(ClientInvoiceMaster response)
        {
            // MarkupAmount removes the markup from the section 2 total, then applies the rate:
            // entries of 115 and 115 with a rate of 0.15 give 230 / 1.15 * 0.15 = 30.
            Content = new FinancialReportSection3SelectData
            {
                ClientInvoiceId = response.Id,
                MarkupDescription = response.FinancialReportSection3MarkupDescription,
                MarkupValue = response.FinancialReportSection3MarkupValue,
                MarkupAmount = response.Section2.Sum(p => p.Amount) / (1 + response.FinancialReportSection3MarkupValue) * response.FinancialReportSection3MarkupValue,
                ClientInvoiceStatusId = (byte)response.Status,
            };
        }
    }
}
