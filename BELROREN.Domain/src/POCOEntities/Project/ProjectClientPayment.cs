/*
 * Represents one client payment on a legal document, scheduled by month, year and period and
 * starting as Planned. Its Usd and Mxn amounts come from the parent document's currency id and
 * from rates that SetClientPaymentsExchange fills from Period.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain._Common.Utils;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectClientPayment
{
    public int Id { get; set; }
    public int LegalDocumentId { get; set; }
    [JsonIgnore] public ProjectClientLegalDocument? LegalDocument { get; set; }
    public string Month { get; set; } = null!;
    public short Year { get; set; }
    public string? Concept { get; set; }
    public decimal SubTotal { get; set; }
    public string? Comments { get; set; }
    public string? Period { get; set; }
    public PaymentStatusEnum Status { get; set; } = PaymentStatusEnum.Planned;

    [JsonIgnore] public FinancialReportSection1? FinancialReportSection1 { get; set; }
    [JsonIgnore] public FinancialReportSection2? FinancialReportSection2 { get; set; }
    #region Not mapped
    [NotMapped] public decimal UsdExchange { get; set; } = 1;
    [NotMapped] public decimal MxnToUsdExchange { get; set; } = 1;
    #endregion
    /// <summary>
    /// Returns SubTotal unchanged when the parent document's currency id is 2, and otherwise
    /// multiplies it by UsdExchange. A missing LegalDocument makes the comparison false, so it
    /// multiplies.
    /// </summary>
    public decimal SubTotalUsd => LegalDocument?.CurrencyTypeId == 2 ? SubTotal : SubTotal * UsdExchange;
    /// <summary>
    /// Returns SubTotal unchanged when the currency id is 1, and otherwise applies UsdExchange and
    /// divides by MxnToUsdExchange.
    /// </summary>
    public decimal SubTotalMxn => LegalDocument?.CurrencyTypeId == 1 ? SubTotal : SubTotal * UsdExchange / MxnToUsdExchange;
    /// <summary>
    /// Keys the lookup on the Period string, not a date, and gets the currency through
    /// LegalDocument.
    /// </summary>
    public void SetClientPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        (UsdExchange, MxnToUsdExchange) =
            Utils.GetExchange(currencyTypeHistory, LegalDocument?.CurrencyType?.ShortDescription, Period);
    }
}
