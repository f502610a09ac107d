/*
 * Builds the reply for a newly created client as a dictionary holding its Id and a fixed Spanish
 * confirmation message that embeds the client's name.
 */
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;

namespace Presenters.ClientPresenters;

public class ClientCreatedPresenter : IPresenter<Client, IDictionary<string, Object>> {
    public IDictionary<string, object> Content { get; private set; }

    public void Handle(Client response) {
        Content = new Dictionary<string, object> {
            { "Id", response.Id },
            { "Message", "El cliente " + response.Name + " ha sido creado correctamente" }
        };
    }
}
