/*
 * Models a client legal document for a project: an amount with tax rates, status, files and the
 * client payments planned or made against it. Totals are derived from those payments in the
 * document's own currency and in Usd and Mxn variants. Canceled payments reduce the document
 * amount. A payment counts as billed when it is not canceled and an invoice in either financial
 * report section is approved. The Usd and Mxn totals mix each payment's own rate with the
 * document's rate. SetClientDocAndPaymentsExchange must therefore run first, or every rate stays
 * at its default of 1.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using BELROREN.Domain._Common.Utils;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectClientLegalDocument
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    [JsonIgnore] public Project? Project { get; set; }
    public string? Folio { get; set; }
    public decimal DocumentAmount { get; set; }
    public int CurrencyTypeId { get;set; }
    [JsonIgnore] public CurrencyType? CurrencyType { get; set; }
    public decimal IVARate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public int LegalDocumentTypeId { get; set; }
    [JsonIgnore] public LegalDocumentType? LegalDocumentType { get; set; }
    public int DocumentLegalStatusId { get; set; }
    [JsonIgnore] public LegalDocumentStatus? DocumentLegalStatus { get; set; }
    public int? ClientBusinessId { get; set; }
    [JsonIgnore] public ClientBusiness? ClientBusiness { get; set; }
    public string? Notes { get; set; }
    /// <summary>
    /// Example: with DocumentAmount 1000 and canceled payments of 200, SubTotal is 800.
    /// </summary>
    [JsonIgnore] public decimal SubTotal => DocumentAmount - ClientPayments.Where(p => p.Status == PaymentStatusEnum.Canceled).Sum(p => p.SubTotal);
    /// <summary>
    /// Gives the part of SubTotal not yet covered by payments that are not canceled. Continuing the
    /// example, with 500 in live payments the pending amount is 300.
    /// </summary>
    private decimal PendingPayments => SubTotal - ClientPayments.Where(p => p.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal);

    /// <summary>
    /// Live payments are converted at the rates from their own Period, and the uncovered remainder
    /// at the document's rate. Example: payments converted to 25 plus pending 300 × 0.05 gives 40.
    /// </summary>
    [JsonIgnore]
    public decimal SubTotalUsd =>
        ClientPayments.Where(p => p.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotalUsd) +
        PendingPayments * UsdExchange;
    /// <summary>
    /// The remainder goes through UsdExchange and is then divided by MxnToUsdExchange, so a zero
    /// MxnToUsdExchange throws DivideByZeroException.
    /// </summary>
    [JsonIgnore]
    public decimal SubTotalMxn =>
        ClientPayments.Where(p => p.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotalMxn) +
        PendingPayments * UsdExchange / MxnToUsdExchange;
    
    /// <summary>
    /// A null invoice chain compares as not true, so payments without an approved invoice are
    /// excluded. The ?? 0 returns zero when ClientPayments is null.
    /// </summary>
    [JsonIgnore] public decimal BilledTotal => ClientPayments?
        .Where(p => p.Status != PaymentStatusEnum.Canceled && 
                    (p.FinancialReportSection1?.InvoiceMaster?.IsApprovalStatus == true
                     || p.FinancialReportSection2?.InvoiceMaster?.IsApprovalStatus == true))
        .Sum(p => p.SubTotal) ?? 0;
    [JsonIgnore] public decimal BilledTotalUsd => ClientPayments?
        .Where(p => p.Status != PaymentStatusEnum.Canceled && 
                    (p.FinancialReportSection1?.InvoiceMaster?.IsApprovalStatus == true
                     || p.FinancialReportSection2?.InvoiceMaster?.IsApprovalStatus == true))
        .Sum(p => p.SubTotalUsd) ?? 0;
    [JsonIgnore] public decimal BilledTotalMxn => ClientPayments?
        .Where(p => p.Status != PaymentStatusEnum.Canceled && 
                    (p.FinancialReportSection1?.InvoiceMaster?.IsApprovalStatus == true
                     || p.FinancialReportSection2?.InvoiceMaster?.IsApprovalStatus == true))
        .Sum(p => p.SubTotalMxn) ?? 0;
    /// <summary>
    /// Because SubTotal already excludes canceled payments, the result covers live payments that
    /// are not invoiced plus the pending remainder.
    /// </summary>
    [JsonIgnore] public decimal NotBilledTotal => SubTotal - BilledTotal;
    [JsonIgnore] public decimal NotBilledTotalUsd => SubTotalUsd - BilledTotalUsd;
    [JsonIgnore] public decimal NotBilledTotalMxn => SubTotalMxn - BilledTotalMxn;
    public DateTime RegisterDate { get; set; }

    public GenericFlowStatusEnum Status { get; set; }
    public bool IsRefundable { get; set; }
    [JsonIgnore]
    public ICollection<ProjectClientPayment> ClientPayments { get; set; } = new HashSet<ProjectClientPayment>();
    [JsonIgnore] public ICollection<ClientLegalDocumentFile> Files { get; set; } = new HashSet<ClientLegalDocumentFile>();
    public DateTime? ScopeStartDate { get; set; }
    public DateTime? ScopeEndDate { get; set; }
    public string? QPersons { get; set; }


    #region Not mapped

    [NotMapped] public decimal UsdExchange { get; set; } = 1;
    [NotMapped] public decimal MxnToUsdExchange { get; set; } = 1;
    #endregion

    /// <summary>
    /// Each payment gets rates from its own Period string, while the document uses its
    /// RegisterDate. Payments need their LegalDocument and its CurrencyType loaded to resolve a
    /// currency.
    /// </summary>
    public void SetClientDocAndPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        
        foreach (var clientPayment in ClientPayments)
        {
            clientPayment.SetClientPaymentsExchange(currencyTypeHistory);
        }
        (UsdExchange, MxnToUsdExchange) =
            Utils.GetExchange(currencyTypeHistory, CurrencyType?.ShortDescription, RegisterDate);

    }
}
