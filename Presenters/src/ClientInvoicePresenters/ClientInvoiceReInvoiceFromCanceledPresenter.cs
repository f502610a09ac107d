/*
 * Wraps the integer id from re-invoicing a canceled invoice in a dictionary. The dictionary holds
 * "Id" and a fixed Spanish success "Message", exposed through Content after Handle runs.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceReInvoiceFromCanceledPresenter : IPresenter<int, IDictionary<string, object>>
    {
        public void Handle(int response)
        {
            Content = new Dictionary<string, object>
            {
                { "Id", response },
                { "Message", "Se ha generado la re-factura correctamente" },
            };
        }
        public IDictionary<string, object> Content { get; private set; }
    }
}
