/*
 * Builds the detail view of one supplier payment. Identifiers and text are copied, with Month and
 * Concept upper-cased. Taxes and the total are rendered as currency strings, and the linked
 * invoice's status is reported with a fallback. Content is set by Handle and replaced on each
 * call.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Presenters.ProjectSupplierPaymentPresenters
{
    public class ProjectSupplierPaymentSelectPresenter : IPresenter<ProjectSupplierPayment, ProjectSupplierPaymentSelect>
    {
        public ProjectSupplierPaymentSelect Content { get; private set; }

        public void Handle(ProjectSupplierPayment response)
        {
            // Month, Concept and LegalDocument are used without null checks, so they must be
            // present.
            Content = new ProjectSupplierPaymentSelect
            {
                Id = response.Id,
                Month = response.Month.ToUpper(),
                Year = response.Year,
                Concept = response.Concept.ToUpper(),
                Comments = response.Comments,
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status,
                SubTotal = response.SubTotal,
                IVA = $"{response.SubTotal * response.LegalDocument.IVARate:C}",
                OtherTaxes = $"{response.SubTotal * response.LegalDocument.OtherTaxesRate:C}",
                Total = $"{response.SubTotal * (1 + response.LegalDocument.IVARate + response.LegalDocument.OtherTaxesRate):C}",
                InvoiceStatus = response.InvoiceDetail?.SupplierInvoice?.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
            };
        }
    }
}
