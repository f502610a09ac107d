/*
 * Builds the reply for a newly created client document: a dictionary holding its Id under "Id" and
 * a fixed confirmation text under "Message" that names no field of the document.
 */
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;

namespace Presenters.ClientDocumentPresenters
{
    public class ClientDocumentCreatedPresenter : IPresenter<ClientDocument, IDictionary<string, object>>
    {
        public IDictionary<string, object> Content { get; private set; }

        public void Handle(ClientDocument response)
        {
            string message = "El documento de cliente ha sido creado correctamente";
            Content = new Dictionary<string, object>
            {
                { "Id", response.Id },
                { "Message", message }
            };
        }
    }
}
