/*
 * Turns a re-invoiced ClientInvoiceMaster into a two-entry dictionary: its Id under "Id" and a
 * fixed Spanish confirmation under "Message". Only Id is read from the entity, and Content holds
 * the result.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceReInvoicePresenter : IPresenter<ClientInvoiceMaster, IDictionary<string, object>>
    {
        public void Handle(ClientInvoiceMaster response)
        {
            Content = new Dictionary<string, object>
            {
                { "Id", response.Id },
                { "Message", "Se ha iniciado la re-facturación correctamente" },
            };
        }
        public IDictionary<string, object> Content { get; private set; }
    }
}
