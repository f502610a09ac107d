/*
 * Builds the supplier catalog for a picker: suppliers become Id and description entries sorted by
 * uppercased description, and then a placeholder entry is put in front.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ComputerSupplierPresenters;

public class ComputerSupplierSimpleListPresenter
    : IPresenter<IEnumerable<ComputerSupplier>, List<GenericCatalog>> {
    public void Handle(IEnumerable<ComputerSupplier> response) {
        Content = response.Select(t => new GenericCatalog {
            Id = t.Id,
            Description = t.Description?.ToUpper()
        }).OrderBy(t => t.Description).ToList();

        // Inserting after sorting keeps the placeholder with Id 0 at the top whatever its text.
        Content.Insert(0, new GenericCatalog {
            Id = 0,
            Description = "Sin asignar".ToUpper()
        });
    }

    public List<GenericCatalog> Content { get; private set; }
}
