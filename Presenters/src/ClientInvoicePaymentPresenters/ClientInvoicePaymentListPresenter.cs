/*
 * Projects a collection of client invoice payments into list rows, with the currency reduced to
 * its short description.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoicePaymentDtos;

namespace Presenters.ClientInvoicePaymentPresenters;

public class ClientInvoicePaymentListPresenter : IPresenter<ICollection<ClientInvoicePayment>, List<ClientInvoicePaymentListItem>>
{
    public List<ClientInvoicePaymentListItem> Content { get; private set; }
    
    public void Handle(ICollection<ClientInvoicePayment> response)
    {
        // CurrencyPayed is dereferenced directly, so every payment needs its currency loaded.
        // Dates and amounts are copied unformatted.
        Content = response.Select(x => new ClientInvoicePaymentListItem
        {
            Id = x.Id,
            PaymentDate = x.PaymentDate,
            InvoicePayed = x.InvoicePayed,
            AmountPayed = x.AmountPayed,
            CurrencyPayed = x.CurrencyPayed.ShortDescription,
            IsPayed = x.IsPayed
        }).ToList();
    }
}
