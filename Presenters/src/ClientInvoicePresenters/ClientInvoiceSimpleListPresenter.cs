/*
 * Builds, for one project, a list of client invoices sorted from newest to oldest period. Each row
 * carries the invoice's total USD amount, the part of it that belongs to the project, and that
 * part minus the project's approved supplier costs.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters;

/// <summary>
/// projectId, captured from the constructor, filters the project amount and balance columns. Amount
/// ignores it and sums every Section1 and Section2 entry.
/// </summary>
public class ClientInvoiceSimpleListPresenter(int projectId)
    : IPresenter<IEnumerable<ClientInvoiceMaster>, List<ClientInvoiceSimpleListItem>>
{
    public List<ClientInvoiceSimpleListItem> Content { get; private set; }

    public void Handle(IEnumerable<ClientInvoiceMaster> response)
    {
        // Worked example: the project's Section1 entries sum to 300 USD and its Section2 entries
        // to 200 USD. Approved supplier invoice details for the project sum to 120. That gives
        // ProjectAmount 500 and ProjectBalance 380. Unapproved supplier invoices and other
        // projects' details are not subtracted. A null InvoiceNumber stays null, while Status and
        // ClientName are upper-cased.
        Content = response
            .OrderByDescending(p => p.Period)
            .Select(p => new ClientInvoiceSimpleListItem
            {
                Id = p.Id,
                Period = p.PeriodLargeText,
                Amount = p.Section1.ToList().Sum(s => s.AmountUsd) + p.Section2.ToList().Sum(s => s.AmountUsd),
                ProjectAmount = p.Section1.Where(s => s.ProjectId == projectId).Sum(s => s.AmountUsd) + p.Section2
                    .Where(s => s.ProjectId == projectId).Sum(s => s.AmountUsd),
                ProjectBalance = p.Section1.Where(s => s.ProjectId == projectId).Sum(s => s.AmountUsd) + p.Section2
                    .Where(s => s.ProjectId == projectId).Sum(s => s.AmountUsd) -
                                 p.SupplierInvoiceList
                                     .Where(s => s.SupplierInvoiceDetail.ProjectId == projectId &&
                                                 s.SupplierInvoiceDetail.SupplierInvoice.IsApprovalStatus)
                                     .Sum(s => s.SupplierInvoiceDetail.Amount),
                Status = p.Status.GetDescription().ToUpper(),
                ClientName = p.ClientName.ToUpper(),
                InvoiceNumber = p.InvoiceNumber?.ToUpper()
            }).ToList();
    }
}
