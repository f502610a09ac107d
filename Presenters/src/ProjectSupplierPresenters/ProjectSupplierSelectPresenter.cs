/*
 * Builds the detail view of a project supplier, with its names, service and payment days. It also
 * includes the supplier's legal documents, mapped inline with the same field rules as
 * ProjectSupplierLegalDocumentAdvancedListPresenter.Handle, so a change to one mapping needs the
 * same change in the other. Handle sets Content, and each call replaces it.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplier;

namespace Presenters.ProjectSupplierPresenters
{
    public class ProjectSupplierSelectPresenter : IPresenter<ProjectSupplier, ProjectSupplierSelect>
    {
        public ProjectSupplierSelect Content { get; private set; }

        public void Handle(ProjectSupplier response)
        {
            Content = new ProjectSupplierSelect
            {
                Id = response.Id,
                SupplierId = response.SupplierId,
                Supplier = response.Supplier?.Name.ToUpper(),
                BusinessName = response.Supplier?.BusinessName.ToUpper(),
                Service = response.Service?.ToUpper(),
                PaymentDays = response.PaymentDays,
                LegalDocuments = response.LegalDocuments.Select(d => new UseCasesDTOs.ProjectSupplierLegalDocument.ProjectSupplierLegalDocumentAdvancedListItem
                {
                    Id = d.Id,
                    Folio = d.Folio?.ToUpper(),
                    LegalDocumentStatus = d.LegalDocumentStatus.Description?.ToUpper(),
                    CurrencyType = d.CurrencyType.ShortDescription?.ToUpper(),
                    Subtotal = d.SubTotal,
                    SubTotalUsd = d.SubTotalUsd,
                    IVA = d.SubTotalUsd * d.IVARate,
                    OtherTaxes = d.SubTotalUsd * d.OtherTaxesRate,
                    Status = d.Status.GetDescription(),
                    StatusId = (byte)d.Status,
                    IsRefundable = d.IsRefundable ? "SI" : "NO"
                }).ToList()
            };
        }
    }
}
