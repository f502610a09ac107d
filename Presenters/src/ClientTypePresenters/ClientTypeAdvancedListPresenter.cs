/*
 * Maps client types to advanced list rows with uppercased description and the status enum's
 * description text, ordered by the uppercased description.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientType;

namespace Presenters.ClientTypePresenters;

public class ClientTypeAdvancedListPresenter : IPresenter<IEnumerable<ClientType>, List<ClientTypeAdvancedListItem>> {
    public List<ClientTypeAdvancedListItem> Content { get; private set; }

    public void Handle(IEnumerable<ClientType> response) {
        // A null Description stays null and sorts ahead of all others.
        Content = response.Select(t => new ClientTypeAdvancedListItem {
            Id = t.Id,
            Description = t.Description?.ToUpper(),
            Status = t.Status.GetDescription()
        }).OrderBy(p => p.Description).ToList();
    }
}
