/*
 * Wraps a cloned client invoice master in a two-entry dictionary that holds its Id and a fixed
 * Spanish confirmation message. After Handle runs, the dictionary is exposed through Content.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceClonedPresenter : IPresenter<ClientInvoiceMaster, IDictionary<string, object>>
    {
        public IDictionary<string, object> Content { get; private set; }
        public void Handle(ClientInvoiceMaster response)
        {
            Content = new Dictionary<string, object>
            {
                { "Id", response.Id },
                { "Message", "Se ha clonado la factura del cliente correctamente" }
            };
        }
    }
}
