/*
 * Shapes one invoice detail into its single-record view carrying the Id, upper-cased description,
 * amount and quantity; the tax and total figures are left out.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceDetail;

namespace Presenters.ClientInvoiceDetailPresenters
{
    public class ClientInvoiceDetailSelectPresenter : IPresenter<ClientInvoiceDetail, ClientInvoiceDetailSelectData>
    {
        public ClientInvoiceDetailSelectData Content { get; private set; }

        public void Handle(ClientInvoiceDetail response)
        {
            // Description must be present, as ToUpper has no null guard here.
            Content = new ClientInvoiceDetailSelectData
            {
                Id = response.Id,
                Description = response.Description.ToUpper(),
                Amount = response.Amount,
                Quantity = response.Quantity
            };
        }
    }
}
