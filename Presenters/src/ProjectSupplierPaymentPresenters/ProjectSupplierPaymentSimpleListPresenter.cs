/*
 * Projects supplier payments into short list rows. Each row gets a readable period label, the
 * linked legal document's folio and currency, and the subtotal as its amount. Handle fills
 * Content.
 */
using BELROREN.Domain.POCOEntities.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Presenters.ProjectSupplierPaymentPresenters
{
    public class ProjectSupplierPaymentSimpleListPresenter : IPresenter<IEnumerable<ProjectSupplierPayment>, List<ProjectSupplierPaymentSimpleListItem>>
    {
        public void Handle(IEnumerable<ProjectSupplierPayment> response)
        {
            Content = response.Select(p => new ProjectSupplierPaymentSimpleListItem
            {
                Id = p.Id,
                Period = new DateTime(Convert.ToInt32(p.Period.Substring(0, 4)), Convert.ToInt32(p.Period[4..]), 1).ToString("MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper(),
                Description = p.Concept.ToUpper(),
                LegalDocumentFolio = p.LegalDocument.Folio,
                CurrencyType = p.LegalDocument.CurrencyType?.ShortDescription.ToUpper(),
                Amount = p.SubTotal
            }).ToList();
        }

        public List<ProjectSupplierPaymentSimpleListItem> Content { get; private set; }
    }
}
