/*
 * Turns a legal document's supplier payments into display rows and builds an HTML fragment stating
 * the contract balance still to schedule. Content stays null until Handle runs, and each call
 * replaces it.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Presenters.ProjectSupplierPaymentPresenters
{
    /// <summary>
    /// Lists a legal document's payments in the order Ordered() gives and summarises how much of
    /// the contract subtotal is still unscheduled.
    /// </summary>
    public class ProjectSupplierPaymentAdvancedListPresenter : IPresenter<ProjectSupplierLegalDocument, ProjectSupplierPaymentAdvancedList>
    {
        /// <summary>
        /// Each row's Period is the year followed by the two-digit month from GetMonthInt; for
        /// example, year 2023 and month 3 give "202303". IVA and OtherTaxes multiply the payment's
        /// subtotal by the document's rates, so 1000 at 0.16 gives 160. A payment with no invoice
        /// detail or invoice gets the fixed fallback text.
        /// </summary>
        public void Handle(ProjectSupplierLegalDocument response)
        {
            // The balance is the contract subtotal minus the subtotals of all non-canceled
            // payments. With a subtotal of 10000 and active payments of 6000 and 5000, the balance
            // is -1000, which adds the exceeded-contract notice. A zero balance shows fixed text,
            // and :C formats with the current culture.
            Content = new ProjectSupplierPaymentAdvancedList
            {
                SupplierPayments = response.SupplierPayments.Ordered().Select(p => new ProjectSupplierPaymentAdvancedListItem
                {
                    Id = p.Id,
                    Month = $"{p.Month.Substring(0, 3).ToUpper()}. {p.Year}",
                    Period = $"{p.Year}{p.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}",
                    Concept = p.Concept?.ToUpper(),
                    Comments = p.Comments?.ToUpper(),
                    Status = p.Status.GetDescription(),
                    StatusId = (byte)p.Status,
                    SubTotal = p.SubTotal,
                    IVA = p.SubTotal * response.IVARate,
                    OtherTaxes = p.SubTotal * response.OtherTaxesRate,
                    InvoiceStatus = p.InvoiceDetail?.SupplierInvoice?.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
                }).ToList(),
                PendingBalance = (response.SubTotal - response.SupplierPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal)) > 0 ? $"Saldo pendiente por programar: <span style='font-weight: 500;'>{response.SubTotal - response.SupplierPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal):C}</span>" : (response.SubTotal - response.SupplierPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal)) < 0 ? $"Saldo pendiente por programar: <span style='font-weight: 500;'>{response.SubTotal - response.SupplierPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal):C}</span> Ha excedido el monto del contrato." : "Saldo pendiente por programar: <span style='font-weight: 500;'>$0.00</span>"
            };
        }

        /// <summary>
        /// Holds the result of the latest Handle call.
        /// </summary>
        public ProjectSupplierPaymentAdvancedList Content { get; private set; }
    }
}
