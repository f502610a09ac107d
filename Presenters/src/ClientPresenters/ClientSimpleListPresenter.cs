/*
 * Flattens clients and their businesses into one picker list: each client adds a row with its own
 * Id, followed by one row per business carrying that business's Id and the client name plus
 * commercial name.
 */
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.Client;

namespace Presenters.ClientPresenters;

public class ClientSimpleListPresenter : IPresenter<IEnumerable<Client>, List<ClientSimpleListItem>> {
    public List<ClientSimpleListItem> Content { get; private set; }

    public void Handle(IEnumerable<Client> response) {
        Content = new List<ClientSimpleListItem>();

        foreach (var client in response) {
            Content.Add(new ClientSimpleListItem {
                Id = client.Id,
                Name = client.Name?.ToUpper(),
                LargeName = client.Name?.ToUpper()
            });
            if (client.ClientBusinesses.Any()) {
                Content.AddRange(client.ClientBusinesses.Select(c => new ClientSimpleListItem {
                    Id = c.Id,
                    Name = client.Name?.ToUpper(),
                    LargeName = client.Name?.ToUpper() + " (" + c.CommercialName.ToUpper() + ")"
                }));
            }
        }

        // Sorting on LargeName places a client row "ACME" ahead of its business rows such as "ACME
        // (SHOP)", since a prefix orders first.
        Content = Content.OrderBy(c => c.LargeName).ToList();
    }
}
