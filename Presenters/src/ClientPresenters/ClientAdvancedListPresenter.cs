/*
 * Maps a sequence of clients into advanced list rows, uppercasing text, joining each client's
 * business commercial names and sorting rows by uppercased name.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.Client;

namespace Presenters.ClientPresenters;

public class ClientAdvancedListPresenter : IPresenter<IEnumerable<Client>, List<ClientAdvancedListItem>> {
    public List<ClientAdvancedListItem> Content { get; private set; }

    public void Handle(IEnumerable<Client> response) {
        // Businesses named A and B yield "A, B", and a client with none yields an empty string;
        // rows with a null name sort first.
        Content = response.Select(c => new ClientAdvancedListItem {
            Id = c.Id,
            Name = c.Name?.ToUpper(),
            PreviouslyWithCW = c.PreviouslyWithCW,
            ClientBusinessNames = string.Join(", ", c.ClientBusinesses.Select(p => p.CommercialName)),
            Status = c.Status.GetDescription(),
            StatusId = (byte)c.Status,
            Comments = c.Comments?.ToUpper()
        }).OrderBy(p => p.Name).ToList();
    }
}
