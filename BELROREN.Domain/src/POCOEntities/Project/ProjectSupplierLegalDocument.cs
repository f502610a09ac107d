/*
 * Holds a supplier's legal document for a project: amount, currency, taxes, dates and status. It
 * derives subtotals and billed and unbilled totals from its payments. Canceled payments reduce the
 * document amount. Payments that are not canceled count as already covered, and only the remainder
 * is converted at the document's own rate. The converted values depend on
 * SetSupplierDocAndPaymentsExchange having set both the document's rates and each payment's rates.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectSupplierLegalDocument
{
    public int Id { get; set; }

    public int ProjectSupplierId { get; set; }
    [JsonIgnore]
    public ProjectSupplier? ProjectSupplier { get; set; }

    public int LegalDocumentTypeId { get; set; }
    [JsonIgnore]
    public LegalDocumentType? LegalDocumentType { get; set; }

    public string? Folio { get; set; }

    public int LegalDocumentStatusId { get; set; }
    [JsonIgnore]
    public LegalDocumentStatus? LegalDocumentStatus { get; set; }

    public string? Notes { get; set; }

    public DateTime RegisterDate { get; set; }

    public decimal IVARate { get; set; }
    public decimal OtherTaxesRate { get; set; }

    public decimal DocumentAmount { get; set; }
    public int CurrencyTypeId { get; set; }
    [JsonIgnore]
    public CurrencyType? CurrencyType { get; set; }

    public bool IsRefundable { get; set; }

    public DateTime? EstimatedStartDate { get; set; }

    public DateTime? EstimatedEndDate { get; set; }

    public int? DeliveryTypeId { get; set; }
    [JsonIgnore]
    public SupplierDeliveryType? DeliveryType { get; set; }

    public GenericFlowStatusEnum Status { get; set; }

    /// <summary>
    /// Removes canceled payments from the amount. For example, with an amount of 1000 and canceled
    /// payments of 200, the result is 800.
    /// </summary>
    [JsonIgnore]
    public decimal SubTotal => DocumentAmount - 
        SupplierPayments
        .Where(p => p.Status == PaymentStatusEnum.Canceled)
        .Sum(p => p.SubTotal);

    /// <summary>
    /// Removes the payments that are not canceled from SubTotal. Continuing the example, with 300
    /// in active payments, 800 − 300 = 500 is still pending.
    /// </summary>
    private decimal PendingPayments => SubTotal - 
        SupplierPayments
        .Where(p => p.Status != PaymentStatusEnum.Canceled)
        .Sum(p => p.SubTotal);


    /// <summary>
    /// Adds the active payments at their own rates to the pending part at the document rate. With
    /// both rates at 1, this gives 300 + 500 = 800.
    /// </summary>
    [JsonIgnore]
    public decimal SubTotalUsd {
        get
        {
            decimal anticipos = SupplierPayments.Where(p => p.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotalUsd);
            decimal documento = PendingPayments * this.UsdExchange;
            return anticipos + documento;
        }
    }

    /// <summary>
    /// The pending part is multiplied by UsdExchange and divided by MxnToUsdExchange. Payments
    /// supply their own SubTotalMxn.
    /// </summary>
    [JsonIgnore]
    public decimal SubTotalMxn {
        get
        {
            decimal anticipos = SupplierPayments.Where(p => p.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotalMxn);
            decimal documento = PendingPayments * this.UsdExchange / this.MxnToUsdExchange;
            return anticipos + documento;
        }
    }

    /// <summary>
    /// Counts only active payments whose invoice detail leads to a supplier invoice with
    /// IsApprovalStatus true. A missing detail or invoice counts as not billed.
    /// </summary>
    [JsonIgnore]
    public decimal BilledTotal { get => SupplierPayments?.Where(p => p.Status != PaymentStatusEnum.Canceled && p.InvoiceDetail?.SupplierInvoice?.IsApprovalStatus == true).Sum(p => p.SubTotal) ?? decimal.Zero; }

    [JsonIgnore]
    public decimal BilledTotalUsd { get => SupplierPayments?.Where(p => p.Status != PaymentStatusEnum.Canceled && p.InvoiceDetail?.SupplierInvoice?.IsApprovalStatus == true).Sum(p => p.SubTotalUsd) ?? decimal.Zero; }

    [JsonIgnore]
    public decimal BilledTotalMxn { get => SupplierPayments?.Where(p => p.Status != PaymentStatusEnum.Canceled && p.InvoiceDetail?.SupplierInvoice?.IsApprovalStatus == true).Sum(p => p.SubTotalMxn) ?? decimal.Zero; }

    /// <summary>
    /// What is left of SubTotal after billed payments. The Usd and Mxn versions below subtract
    /// their matching totals in the same way.
    /// </summary>
    [JsonIgnore]
    public decimal NotBilledTotal { get => SubTotal - BilledTotal; }

    [JsonIgnore]
    public decimal NotBilledTotalUsd { get => SubTotalUsd - BilledTotalUsd; }

    [JsonIgnore]
    public decimal NotBilledTotalMxn { get => SubTotalMxn - BilledTotalMxn; }

    /// <summary>
    /// Neither rate is stored, and both stay 1 until SetSupplierDocAndPaymentsExchange assigns
    /// them.
    /// </summary>
    [NotMapped]
    public decimal UsdExchange { get; set; } = decimal.One;
    [NotMapped]
    public decimal MxnToUsdExchange { get; set; } = decimal.One;
    /// <summary>
    /// Payment rates are set first, each keyed on the payment's Period. Then this document's rate
    /// pair is looked up by its currency short description and RegisterDate. CurrencyType must be
    /// loaded, or a null description is passed.
    /// </summary>
    public void SetSupplierDocAndPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        foreach (var item in this.SupplierPayments)
        {
            item.SetSupplierPaymentsExchange(currencyTypeHistory);
        }
        (this.UsdExchange, this.MxnToUsdExchange) = _Common.Utils.Utils.GetExchange(currencyTypeHistory, this.CurrencyType?.ShortDescription, this.RegisterDate);
    }

    [JsonIgnore]
    public ICollection<ProjectSupplierPayment> SupplierPayments { get; set; } = [];
    [JsonIgnore]
    public ICollection<SupplierLegalDocumentFile> Files { get; set; } = [];
}
