/*
 * Flattens supplier invoice detail entities into rows for an advanced list. Handle maps each
 * detail once and stores the resulting list in Content, which stays unset until Handle runs.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace Presenters.SupplierInvoiceDetailPresenters;

public class SupplierInvoiceDetailAdvancedListPresenter : IPresenter<IEnumerable<SupplierInvoiceDetail>, List<SupplierInvoiceDetailAdvanceListItem>>
{
    public List<SupplierInvoiceDetailAdvanceListItem> Content { get; private set; }

    public void Handle(IEnumerable<SupplierInvoiceDetail> response)
    {
        // ClientInvoiceNumber joins the number of every linked client invoice with ", ", so a
        // detail linked to two invoices yields "A1, B2". ProjectName and Expense stay null when
        // the detail has no project or expense.
        Content = response.Select(p => new SupplierInvoiceDetailAdvanceListItem
        {
            Id = p.Id,
            Description = p.Description.ToUpper(),
            ProjectName = p.Project?.ProjectName.ToUpper(),
            Expense = p.Expense?.Description.ToUpper(),
            ClientInvoiceNumber = string.Join(", ", p.ClientInvoiceList.Select(i => i.ClientInvoice.InvoiceNumber.ToUpper())),
            Amount = p.Amount
        }).ToList();
    }
}
