/*
 * Builds the detail view of one supplier invoice detail. Handle reads the detail together with its
 * expense, its project, its order or supplier payment, and its linked client invoices, and
 * assembles one SupplierInvoiceDetailSelectData in Content. Text is uppercased, project totals are
 * summed, and the figures for each client invoice are preformatted as currency strings. Content
 * stays unset until Handle runs.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;
using UseCasesDTOs.ProjectSupplierPayment;
using UseCasesDTOs.SupplierInvoiceDetail;
using UseCasesDTOs.SupplierLegalDocument;

namespace Presenters.SupplierInvoiceDetailPresenters;

public class SupplierInvoiceDetailSelectPresenter : IPresenter<SupplierInvoiceDetail, SupplierInvoiceDetailSelectData>
{
    public SupplierInvoiceDetailSelectData Content { get; private set; }

    /// <summary>
    /// The order block switches on SupplierPaymentId. With no payment, it shows the order's id and
    /// payment days, falling back to null and 0 when there is no order. With a payment, it shows
    /// the folio of the payment's legal document and the payment days of its project supplier, and
    /// it also fills Payment, which otherwise stays at default.
    /// </summary>
    public void Handle(SupplierInvoiceDetail response)
    {
        // Payment.Period is read as a four-digit year followed by the month, so "202403" gives
        // year 2024 and month 3; that becomes the first of the month, rendered as "MMM yyyy" in
        // the es-US culture and uppercased. For each linked client invoice, Amount totals both
        // sections over all projects, and ProjectAmount totals only the rows for this detail's
        // project. Balance then subtracts the amounts of supplier invoice details on that client
        // invoice that share the project and whose supplier invoice is in approval status: project
        // rows of 1000 and approved details of 300 give 700, formatted with :C.
        var data = new SupplierInvoiceDetailSelectData
        {
            Id = response.Id,
            ExpenseId = response.ExpenseId,
            Expense = response.Expense.Description.ToUpper(),
            Description = response.Description.ToUpper(),
            Amount = response.Amount,
            SupplierPaymentId = response.SupplierPaymentId,
            ProjectId = response.ProjectId,
            Project = new ProjectBalanceSimpleListItem
            {
                Name = response.Project.ProjectName.ToUpper(),
                Status = response.Project.EntityStatus.GetDescription().ToUpper(),
                Amount = response.Project.ClientLegalDocuments.Sum(d => d.SubTotalUsd),
                Expenses = response.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd)
            },
            SupplierInvoiceId = response.SupplierInvoiceId,
            OrderId = response.OrderId,
            Order = new SupplierLegalDocumentSimpleListItem
            {
                OrderId = !response.SupplierPaymentId.HasValue
                    ? response.Order?.OrderId.ToUpper()
                    : response.SupplierPayment.LegalDocument.Folio.ToUpper(),
                PaymentDays = !response.SupplierPaymentId.HasValue
                    ? response.Order?.PaymentDays ?? 0
                    : response.SupplierPayment.LegalDocument.ProjectSupplier.PaymentDays
            },
            Payment = response.SupplierPaymentId != null
                ? new ProjectSupplierPaymentSimpleListItem
                {
                    Description = response.SupplierPayment.Concept.ToUpper(),
                    Period = new DateTime(
                        Convert.ToInt32(response.SupplierPayment.Period.Substring(0, 4)),
                        Convert.ToInt32(response.SupplierPayment.Period
                            .Substring(4, response.SupplierPayment.Period.Length - 4)),
                        1)
                        .ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                    LegalDocumentFolio = response.SupplierPayment.LegalDocument.Folio,
                    CurrencyType = response.SupplierPayment.LegalDocument.CurrencyType?.ShortDescription.ToUpper(),
                    Amount = response.SupplierPayment.SubTotal
                }
                : default,
            ClientInvoiceList = response.ClientInvoiceList.Select(p => new SupplierInvoiceDetail_ClientInvoiceListItem
            {
                Id = p.ClientInvoiceId,
                ClientName = p.ClientInvoice.ClientName.ToUpper(),
                InvoiceNumber = p.ClientInvoice.InvoiceNumber.ToUpper(),
                Period = p.ClientInvoice.PeriodLargeText.ToUpper(),
                SupplierInvoiceAmount = $"{p.Amount}",
                Status = p.ClientInvoice.Status.GetDescription().ToUpper(),
                Amount = $"{
                    p.ClientInvoice.Section1.ToList().Sum(s => s.AmountUsd) +
                    p.ClientInvoice.Section2.ToList().Sum(s => s.AmountUsd):C}",
                ProjectAmount = $"{
                    p.ClientInvoice.Section1.Where(s => s.ProjectId == response.ProjectId).Sum(s => s.AmountUsd) +
                    p.ClientInvoice.Section2.Where(s => s.ProjectId == response.ProjectId).Sum(s => s.AmountUsd):C}",
                Balance = $"{
                    p.ClientInvoice.Section1.Where(s => s.ProjectId == response.ProjectId).Sum(s => s.AmountUsd) +
                    p.ClientInvoice.Section2.Where(s => s.ProjectId == response.ProjectId).Sum(s => s.AmountUsd) -
                    p.ClientInvoice.SupplierInvoiceList.Where(s => s.SupplierInvoiceDetail.ProjectId == response.ProjectId && s.SupplierInvoiceDetail.SupplierInvoice.IsApprovalStatus).Sum(s => s.SupplierInvoiceDetail.Amount):C}"
            }).ToList()
        };
        Content = data;
    }
}
