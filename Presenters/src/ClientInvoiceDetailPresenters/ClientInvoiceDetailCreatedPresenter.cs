/*
 * Builds the reply after a concept line is added to an invoice request: a dictionary with the new
 * detail's Id under "Id" and a fixed confirmation text under "Message".
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;

namespace Presenters.ClientInvoiceDetailPresenters
{
    public class ClientInvoiceDetailCreatedPresenter : IPresenter<ClientInvoiceDetail, IDictionary<string, object>>
    {
        public IDictionary<string, object> Content { get; private set; }

        public void Handle(ClientInvoiceDetail response)
        {
            const string message = "Se ha registrado el concepto a la solicitud de factura correctamente";

            Content = new Dictionary<string, object>
                {
                    { "Id", response.Id },
                    { "Message", message }
                };
        }
    }
}
