/*
 * Wraps the Id of a newly registered client invoice master in a dictionary with a fixed Spanish
 * confirmation message, replacing Content on each Handle call.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace Presenters.ClientInvoicePresenters;

public class ClientInvoiceMasterCreatedPresenter : IPresenter<ClientInvoiceMaster, IDictionary<string, object>>
{
    public IDictionary<string, object> Content { get; private set; }

    public void Handle(ClientInvoiceMaster response)
    {
        Content = new Dictionary<string, object>
        {
            { "Id", response.Id },
            { "Message", "La solicitud de factura se ha registrado correctamente" }
        };
    }
}
