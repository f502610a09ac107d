/*
 * Reduces client types to generic Id and description catalog entries for pickers, uppercasing
 * descriptions and sorting by them.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ClientTypePresenters;

public class ClientTypeSimpleListPresenter : IPresenter<IEnumerable<ClientType>, List<GenericCatalog>> {
    public void Handle(IEnumerable<ClientType> response) {
        Content = response.Select(p => new GenericCatalog {
            Id = p.Id,
            Description = p.Description.ToUpper()
        }).OrderBy(p => p.Description).ToList();
    }

    /// <summary>
    /// Content stays null until Handle has run.
    /// </summary>
    public List<GenericCatalog> Content { get; private set; }
}
