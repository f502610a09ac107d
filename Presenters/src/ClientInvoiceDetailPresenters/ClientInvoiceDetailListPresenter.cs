/*
 * Lists invoice detail lines in input order, upper-casing only the description. Quantity, amount,
 * subtotal, Iva, other taxes and total are copied as stored, without recomputing them.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceDetail;

namespace Presenters.ClientInvoiceDetailPresenters
{
    public class ClientInvoiceDetailListPresenter : IPresenter<IEnumerable<ClientInvoiceDetail>, List<ClientInvoiceDetailListItem>>
    {
        public List<ClientInvoiceDetailListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientInvoiceDetail> response)
        {
            // Description must be non-null, since ToUpper is called on it directly; ToList runs
            // the projection once.
            Content = response.Select(p => new ClientInvoiceDetailListItem
            {
                Id = p.Id,
                Description = p.Description.ToUpper(),
                Amount = p.Amount,
                Subtotal = p.Subtotal,
                Iva = p.Iva, 
                OtherTaxes = p.OtherTaxes,
                Total = p.Total,
                Quantity = p.Quantity                
            }).ToList();
        }
    }
}
