using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Presenters.ClientInvoicePresenters
{
    /// <summary>
    /// Maps cancelled invoices to list items ordered by cancellation date, newest first; missing
    /// dates become "-".
    /// </summary>
    public class ClientInvoiceCanceledListPresenter : IPresenter<IEnumerable<ClientInvoiceCanceled>, List<ClientInvoiceCanceledListItem>>
    {
        public List<ClientInvoiceCanceledListItem> Content { get; private set; }
        public void Handle(IEnumerable<ClientInvoiceCanceled> response)
        {
            // Dates use "dd MMM yyyy" under es-US and are upper-cased, so month abbreviations come
            // out in Spanish capitals. Amount is the sum of the invoice's detail subtotals, 0 when
            // it has no details.
            Content = response.OrderByDescending(p => p.CanceledDate).Select(p => new ClientInvoiceCanceledListItem
            {
                Id = p.ClientInvoiceId,
                RequestedDate = p.ClientInvoice.RequestedDate?.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper() ?? "-",
                IssuedDate = p.ClientInvoice.IssuedDate?.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper() ?? "-",
                CanceledDate = p.CanceledDate?.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper() ?? "-",
                InvoiceNumber = p.ClientInvoice.InvoiceNumber,
                Amount = p.ClientInvoice.Details.Sum(i => i.Subtotal),
                Comments = p.Comments?.ToUpper()
            }).ToList();
        }
    }
}
