/*
 * Turns a sequence of supplier legal documents into display rows. Text fields are upper-cased, the
 * status is given both as a description and as its byte value, the refundable flag becomes text,
 * and tax amounts are computed from rates. Handle must run before Content is read.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Presenters.ProjectSupplierLegalDocumentPresenters
{
    public class ProjectSupplierLegalDocumentAdvancedListPresenter : IPresenter<IEnumerable<ProjectSupplierLegalDocument>, List<ProjectSupplierLegalDocumentAdvancedListItem>>
    {
        /// <summary>
        /// IVA and OtherTaxes multiply the USD subtotal by each rate, so 1000 at 0.16 gives 160.
        /// Strings use ?. and stay null when null, but LegalDocumentStatus and CurrencyType are
        /// dereferenced directly and must be loaded.
        /// </summary>
        public void Handle(IEnumerable<ProjectSupplierLegalDocument> response)
        {
            // ToList materializes the rows once, so Content does not re-enumerate the response.
            Content = response.Select(d => new ProjectSupplierLegalDocumentAdvancedListItem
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
            }).ToList();
        }

        /// <summary>
        /// Null until Handle runs; each call replaces the list.
        /// </summary>
        public List<ProjectSupplierLegalDocumentAdvancedListItem> Content { get; private set; }
    }
}
