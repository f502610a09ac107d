/*
 * Builds the reply for a newly created client business: a dictionary with the entity's Id under
 * "Id" and, under "Message", a confirmation text that names its commercial name.
 */
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;

namespace Presenters.ClientBusinessPresenters
{
    public class ClientBusCreatedPresenter : IPresenter<ClientBusiness, IDictionary<string, object>>
    {
        public IDictionary<string, object> Content { get; private set; }

        public void Handle(ClientBusiness response)
        {
            string message = $"La razón social {response.CommercialName} ha sido creado correctamente";
            Content = new Dictionary<string, object>
            {
                { "Id", response.Id },
                { "Message", message }
            };
        }
    }
}
