/*
 * Maps computer suppliers to advanced list rows with uppercased description and status description
 * text, sorted by the uppercased description.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ComputerSupplier;

namespace Presenters.ComputerSupplierPresenters;

public class ComputerSupplierAdvancedListPresenter
    : IPresenter<IEnumerable<ComputerSupplier>, List<ComputerSupplierAdvancedListItem>> {
    public List<ComputerSupplierAdvancedListItem> Content { get; private set; }

    public void Handle(IEnumerable<ComputerSupplier> response) {
        // Null descriptions stay null through ?. and sort before every named supplier.
        Content = response.Select(t => new ComputerSupplierAdvancedListItem {
            Id = t.Id,
            Description = t.Description?.ToUpper(),
            Status = t.Status.GetDescription()
        }).OrderBy(p => p.Description).ToList();
    }
}
