/*
 * Maps supplier invoices to rows for an advanced list. Handle projects each invoice, summing its
 * detail amounts and joining the distinct project names of its details, and stores the list in
 * Content.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierInvoice;

namespace Presenters.SupplierInvoicePresenters;

public class SupplierInvoiceAdvancedListPresenter : IPresenter<IEnumerable<SupplierInvoice>, List<SupplierInvoiceListItem>>
{
    public List<SupplierInvoiceListItem> Content { get; private set; }

    public void Handle(IEnumerable<SupplierInvoice> response)
    {
        // InvoiceDate falls back to the converted RequestedDate when the invoice has no
        // IssuedDate. DueDate adds the largest detail PaymentDays to IssuedDate, so details of 30
        // and 45 days give the issue date plus 45, and it stays null until the invoice is issued.
        Content = response.Select(p => new SupplierInvoiceListItem
        {
            Id = p.Id,
            GrNumber = p.GrNumber?.ToString(),
            Supplier = p.SupplierName.ToUpper(),
            Projects = string.Join(", ", p.Details
                .Select(s => s.Project.ProjectName)
                .Distinct()),
            CurrencyType = p.CurrencyType.ShortDescription.ToUpper(),
            Amount = p.Details.Sum(t => t.Amount),
            InvoiceDate = p.IssuedDate ?? Convert.ToDateTime(p.RequestedDate),
            StatusId = (byte)p.Status,
            Status = p.Status.GetDescription(),
            Period = p.Period,
            DueDate = p.IssuedDate?
                .AddDays(p.Details.Max(d => d.PaymentDays))
        }).ToList();
    }
}
