/*
 * Turns project-supplier records into list rows, upper-casing the text fields and totalling each
 * supplier's legal documents in USD; Handle fills Content, which stays null until it runs.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplier;

namespace Presenters.ProjectSupplierPresenters;

public class ProjectSupplierAdvancedListPresenter : IPresenter<IEnumerable<ProjectSupplier>, List<ProjectSupplierAdvancedListItem>>
{
    public List<ProjectSupplierAdvancedListItem> Content { get; private set; }
    public void Handle(IEnumerable<ProjectSupplier> response)
    {
        // For taxes, each document adds subtotal times IVA rate plus subtotal times other-taxes
        // rate, so a subtotal of 100 with rates 0.16 and 0.04 gives 20.
        Content = response.Select(ps => new ProjectSupplierAdvancedListItem()
        {
            Id = ps.Id,
            Supplier = ps.Supplier.Name?.ToUpper(),
            BusinessName = ps.Supplier?.BusinessName.ToUpper(),
            Service = ps.Service?.ToUpper(),
            SubTotalUsd = ps.LegalDocuments.Sum(d => d.SubTotalUsd),
            TaxesUsd = ps.LegalDocuments.Sum(d => d.SubTotalUsd * d.IVARate + d.SubTotalUsd * d.OtherTaxesRate)
        }).ToList();
    }
}
