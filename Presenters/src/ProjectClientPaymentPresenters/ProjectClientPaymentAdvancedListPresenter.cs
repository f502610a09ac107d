/*
 * Builds the payment schedule of one client legal document. Handle passes the payments through
 * Ordered() and maps each one to a row whose taxes use the document's rates. It then sets a
 * pending-balance message on the same Content object, so Content should be read only after Handle
 * returns.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectClientPayment;

namespace Presenters.ProjectClientPaymentPresenters;

public class ProjectClientPaymentAdvancedListPresenter : IPresenter<ProjectClientLegalDocument, ProjectClientPaymentAdvancedList>
{
    public void Handle(ProjectClientLegalDocument response)
    {
        Content = new ProjectClientPaymentAdvancedList
        {
            ClientPayments = response.ClientPayments.Ordered().Select(p => new ProjectClientPaymentAdvancedListItem
            {
                Id = p.Id,
                Month = $"{p.Month[..3].ToUpper()}. {p.Year}",
                Period = $"{p.Year}{p.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}",
                Concept = p.Concept?.ToUpper(),
                Comments = p.Comments?.ToUpper(),
                Status = p.Status.GetDescription(),
                StatusId = (byte)p.Status,
                SubTotal = p.SubTotal,
                IVA = p.SubTotal * response.IVARate,
                OtherTaxes = p.SubTotal * response.OtherTaxesRate,
                InvoiceStatus = response.IsRefundable
                    ? p.FinancialReportSection2 is { InvoiceMaster.Status: BELROREN.Domain.Enums.InvoiceStatusEnum.Delivered } && p.FinancialReportSection2?.InvoiceMaster.SentToClientDate is not null
                        ? "ENTREGADA"
                        : p.FinancialReportSection2?.InvoiceMaster.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
                    : p.FinancialReportSection1 is { InvoiceMaster.Status: BELROREN.Domain.Enums.InvoiceStatusEnum.Delivered } && p.FinancialReportSection1?.InvoiceMaster.SentToClientDate is not null
                        ? "ENTREGADA"
                        : p.FinancialReportSection1?.InvoiceMaster.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
            }).ToList()
        };

        // The balance is SubTotal minus the summed SubTotal of non-canceled payments, formatted as
        // currency in the current culture. For example, 1000 less payments of 300 and 200 leaves
        // 500. Above zero the message shows the amount, below zero it adds the exceeded-contract
        // note, and zero prints $0.
        Content.PendingBalance = (response.SubTotal - response.ClientPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal))
        switch
        {
            > 0 => $"Saldo pendiente por programar: <span style='font-weight: 500;'>{response.SubTotal - response.ClientPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal):C}</span>",
            < 0 => $"Saldo pendiente por programar: <span style='font-weight: 500;'>{response.SubTotal - response.ClientPayments.Where(x => x.Status != BELROREN.Domain.Enums.PaymentStatusEnum.Canceled).Sum(p => p.SubTotal):C}</span> Ha excedido el monto del contrato.",
            _ => "Saldo pendiente por programar: <span style='font-weight: 500;'>$0</span>"
        };
    }

    public ProjectClientPaymentAdvancedList Content { get; private set; }
}
