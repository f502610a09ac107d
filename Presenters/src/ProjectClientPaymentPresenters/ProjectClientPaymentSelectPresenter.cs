/*
 * Maps one client payment to its detail view, turning the money fields into currency strings
 * computed from the parent legal document's tax rates.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectClientPayment;

namespace Presenters.ProjectClientPaymentPresenters;

public class ProjectClientPaymentSelectPresenter : IPresenter<ProjectClientPayment, ProjectClientPaymentSelect>
{
    public ProjectClientPaymentSelect Content { get; private set; }

    /// <summary>
    /// LegalDocument must be loaded, since every tax figure and the invoice branch read it without
    /// a null check.
    /// </summary>
    public void Handle(ProjectClientPayment response)
    {
        Content = new ProjectClientPaymentSelect
        {
            Id = response.Id,
            Month = response.Month?.ToUpper(),
            Year = response.Year,
            Concept = response.Concept?.ToUpper(),
            Comments = response.Comments?.ToUpper(),
            Status = response.Status.GetDescription(),
            StatusId = (byte)response.Status,
            SubTotal = response.SubTotal,
            IVA = $"{response.SubTotal * response.LegalDocument.IVARate:C}",
            OtherTaxes = $"{response.SubTotal * response.LegalDocument.OtherTaxesRate:C}",
            Total = $"{response.SubTotal * (1 + response.LegalDocument.IVARate + response.LegalDocument.OtherTaxesRate):C}",
            InvoiceStatus = response.LegalDocument.IsRefundable 
                ? response.FinancialReportSection2 is { InvoiceMaster.Status: BELROREN.Domain.Enums.InvoiceStatusEnum.Delivered } && response.FinancialReportSection2?.InvoiceMaster.SentToClientDate is not null
                    ? "ENTREGADA"
                    : response.FinancialReportSection2?.InvoiceMaster.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
                : response.FinancialReportSection1 is { InvoiceMaster.Status: BELROREN.Domain.Enums.InvoiceStatusEnum.Delivered } && response.FinancialReportSection1?.InvoiceMaster.SentToClientDate is not null
                    ? "ENTREGADA"
                    : response.FinancialReportSection1?.InvoiceMaster.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
        };
    }
}
