/*
 * Turns a loaded section 2 entry into form data. Names and text are uppercased, and the amount is
 * turned into a currency string with the invoice markup taken out. Handle stores the result in
 * Content for the caller to read afterwards.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace Presenters.ClientInvoiceFinancialReportPresenters
{
    /// <summary>
    /// Builds the edit form data for one section 2 entry; Supplier, Project and InvoiceMaster must
    /// be loaded.
    /// </summary>
    public class FinancialReportSection2SelectPresenter : IPresenter<FinancialReportSection2, FinancialReportSection2SelectData>
    {
        /// <summary>
        /// Null until Handle runs; each call replaces it.
        /// </summary>
        public FinancialReportSection2SelectData Content { get; private set; }

        public void Handle(FinancialReportSection2 response)
        {
            // The amount has the markup divided out, so 110 with a markup of 0.10 gives 100,
            // formatted as currency in the current culture. A null Description or Invoice stays
            // null, and a null ClientPaymentId becomes the default value.
            var dto = new FinancialReportSection2SelectData
            {
                Id = response.Id,
                SupplierId = response.Supplier.Id,
                SupplierName = response.Supplier.BusinessName.ToUpper(),
                Description = response.Description?.ToUpper(),
                Invoice = response.Invoice?.ToUpper(),
                InvoiceDate = response.InvoiceDate,
                ProjectId = response.ProjectId,
                ProjectName = response.Project.ProjectName.ToUpper(),
                Amount = $"{response.Amount / (1 + response.InvoiceMaster.FinancialReportSection3MarkupValue):C}",
                ClientPaymentId = response.ClientPaymentId ?? default
            };

            Content = dto;
        }
    }
}
