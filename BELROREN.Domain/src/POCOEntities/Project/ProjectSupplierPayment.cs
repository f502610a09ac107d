/*
 * Records a planned or actual payment against a supplier legal document for a month and year. Its
 * subtotal is converted using the document's currency and rates looked up for the payment's own
 * Period. Status starts as Planned. The document's totals read these converted values.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectSupplierPayment
{
    public int Id { get; set; }
    public int LegalDocumentId { get; set; }
    [JsonIgnore]
    public ProjectSupplierLegalDocument? LegalDocument { get; set; }
    public string? Month { get; set; }
    public short Year { get; set; }
    public string? Concept { get; set; }
    public decimal SubTotal { get; set; }
    public string? Comments { get; set; }
    public string? Period { get; set; }
    public PaymentStatusEnum Status { get; set; } = PaymentStatusEnum.Planned;

    /// <summary>
    /// When the document's CurrencyTypeId is 2, the subtotal is returned unchanged. Otherwise it is
    /// multiplied by UsdExchange. SubTotalMxn does the same for id 1, also dividing by
    /// MxnToUsdExchange.
    /// </summary>
    public decimal SubTotalUsd => this.LegalDocument?.CurrencyTypeId == 2 ? SubTotal : SubTotal * this.UsdExchange;
    public decimal SubTotalMxn => this.LegalDocument?.CurrencyTypeId == 1 ? SubTotal : SubTotal * this.UsdExchange / this.MxnToUsdExchange;
    /// <summary>
    /// Needs LegalDocument and its CurrencyType loaded. Both values of the returned pair are
    /// stored.
    /// </summary>
    public void SetSupplierPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        (this.UsdExchange, this.MxnToUsdExchange) = _Common.Utils.Utils.GetExchange(currencyTypeHistory, this.LegalDocument?.CurrencyType?.ShortDescription, this.Period);
    }


    [JsonIgnore]
    public SupplierInvoice.SupplierInvoiceDetail? InvoiceDetail { get; set; }
    [NotMapped]
    public decimal UsdExchange { get; set; } = decimal.One;
    [NotMapped]
    public decimal MxnToUsdExchange { get; set; } = decimal.One;
}
