/*
 * Represents a client invoice from request through issue, delivery, payment and cancellation. It
 * snapshots the client's name, RFC and legal address, and holds the tax rates, currency, period
 * and generated files. Details compute their taxes and currency amounts from this object's rates
 * and from two exchange values. Those values are not mapped and stay 1 until SetExchange fills
 * them from a currency history. The status groupings let callers test a phase without listing enum
 * values, and Clone starts a new request from an existing invoice.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice;
public class ClientInvoiceMaster
{
    public int Id { get; set; }
    public int ClientBusinessId { get; set; }
    [JsonIgnore] public ClientBusiness ClientBusiness { get; set; }

    /// <summary>
    /// Copied field by field into a new Address by Clone, so the clone does not share this
    /// instance.
    /// </summary>
    public Address ClientLegalAddress { get; set; }
    public string ClientName { get; set; }
    public string ClientRfc { get; set; }

    public int SatPaymentTypeId { get; set; }
    [JsonIgnore] public SatPaymentType SatPaymentType { get; set; }
    public int SatPaymentMethodId { get; set; }
    [JsonIgnore] public SatPaymentMethod SatPaymentMethod { get; set; }
    public int SatCfdiUsageId { get; set; }
    [JsonIgnore] public SatCfdiUsage SatCfdiUsage { get; set; }

    /// <summary>
    /// Fraction that ClientInvoiceDetail multiplies by Amount × Quantity to get Iva; OtherTaxesRate
    /// is used the same way.
    /// </summary>
    public decimal IvaRate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public int CurrencyTypeId { get; set; }
    [JsonIgnore] public CurrencyType CurrencyType { get; set; }


    public InvoiceStatusEnum Status { get; set; }
    public int RequestedByEmployeeId { get; set; }
    [JsonIgnore] public Employee RequestedByEmployee { get; set; }
    public DateTime? RequestedDate { get; set; }
    public string Comments { get; set; }

    public int TelnelorIssuerId { get; set; }
    [JsonIgnore] public TelnelorIssuer TelnelorIssuer { get; set; }

    /// <summary>
    /// Parsed by PeriodLargeText as four year digits followed by the month number.
    /// </summary>
    public string Period { get; set; }
    public string InvoiceNumber { get; set; }

    public string InvoicePdf { get; set; }
    public string InvoicePdfFilePath { get; set; }
    public string InvoiceXml { get; set; }
    public string InvoiceXmlFilePath { get; set; }
    public DateTime? IssuedDate { get; set; }

    public DateTime? SentToClientDate { get; set; }
    public DateTime? PaymentDate { get; set; }

    public string PaymentComplementPdf { get; set; }
    public string PaymentComplementPdfFilePath { get; set; }
    public string PaymentComplementXml { get; set; }
    public string PaymentComplementXmlFilePath { get; set; }

    public decimal FinancialReportSection3MarkupValue { get; set; }
    public string FinancialReportSection3MarkupDescription { get; set; }

    [JsonIgnore] public ICollection<ClientInvoiceDetail> Details { get; set; } = new HashSet<ClientInvoiceDetail>();
    [JsonIgnore] public ICollection<FinancialReportSection1> Section1 { get; set; } = new HashSet<FinancialReportSection1>();
    [JsonIgnore] public ICollection<FinancialReportSection2> Section2 { get; set; } = new HashSet<FinancialReportSection2>();
    [JsonIgnore] public ICollection<ClientInvoiceIssue> Issues { get; set; } = new HashSet<ClientInvoiceIssue>();
    /// <summary>
    /// ClientInvoiceCanceled has two keys back to this entity, for the cancelled invoice and for
    /// the replacement, so both this reference and CanceledInvoices relate to that type.
    /// </summary>
    [JsonIgnore] public ClientInvoiceCanceled CanceledInfo { get; set; }
    [JsonIgnore] public ICollection<ClientInvoiceCanceled> CanceledInvoices { get; set; } = new HashSet<ClientInvoiceCanceled>();
    /// <summary>
    /// Has no initializer, unlike the other collections, so it is null until assigned.
    /// </summary>
    [JsonIgnore] public ICollection<ClientInvoicePayment> Payments { get; set; }
    [JsonIgnore] public ICollection<RecognizanceCancellation> Recognizances { get; set; } = new HashSet<RecognizanceCancellation>();
    /// <summary>
    /// Not mapped: both exchange values default to 1 on every new instance and are set only by
    /// SetExchange. AmountUsd and AmountMxn on the details read them directly.
    /// </summary>
    [NotMapped] public decimal UsdExchange { get; set; } = 1;
    [NotMapped] public decimal MxnToUsdExchange { get; set; } = 1;

    [JsonIgnore] public ICollection<SupplierInvoiceDetail_ClientInvoice> SupplierInvoiceList { get; set; } = new HashSet<SupplierInvoiceDetail_ClientInvoice>();

    /// <summary>
    /// Example: Period "202403" gives year 2024 and month 3, so March 1, 2024 is formatted as "MMM
    /// yyyy" in es-US culture and upper-cased. A null, short or non-numeric Period, or a month
    /// outside 1–12, throws.
    /// </summary>
    public string PeriodLargeText
    {
        get
        {
            int year = Convert.ToInt32(Period.Substring(0, 4));
            string months = Period;
            return new DateTime(year, Convert.ToInt32(months.Substring(4, months.Length - 4)), 1).ToString("MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper();
        }
    }

    /// <summary>
    /// Approved and Issued also belong to the issued group, and Pending and InvoiceRejected also
    /// belong to the pending group. Any status not listed returns false.
    /// </summary>
    public bool IsApprovalStatus
    {
        get
        {
            switch (Status)
            {
                case InvoiceStatusEnum.Pending:
                    return true;
                case InvoiceStatusEnum.InvoiceRejected:
                    return true;
                case InvoiceStatusEnum.Approved:
                    return true;
                case InvoiceStatusEnum.Issued:
                    return true;
                case InvoiceStatusEnum.RequestApproved:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// True for Approved, Issued and Delivered only, so Delivered is issued but not an approval
    /// status.
    /// </summary>
    public bool IsIssuedStatus
    {
        get
        {
            switch (Status)
            {
                case InvoiceStatusEnum.Approved:
                    return true;
                case InvoiceStatusEnum.Issued:
                    return true;
                case InvoiceStatusEnum.Delivered:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Pending group; Pending and InvoiceRejected are also approval statuses.
    /// </summary>
    public bool IsPendingStatus
    {
        // Draft, RequestRejected and Requested are pending here but belong to no other group.
        get
        {
            switch (Status)
            {
                case InvoiceStatusEnum.Draft:
                    return true;
                case InvoiceStatusEnum.Pending:
                    return true;
                case InvoiceStatusEnum.InvoiceRejected:
                    return true;
                case InvoiceStatusEnum.RequestRejected:
                    return true;
                case InvoiceStatusEnum.Requested:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Copies the client snapshot, SAT ids, rates, currency, requester, comments, issuer and
    /// markup, and sets RequestedDate to now. Status, Period, invoice number, files, payment data
    /// and exchange values keep their defaults. Details are rebuilt without Id or InvoiceMasterId,
    /// so they become new lines of the clone. ClientLegalAddress must not be null.
    /// </summary>
    public ClientInvoiceMaster Clone()
    {
        return new ClientInvoiceMaster()
        {
            ClientBusinessId = this.ClientBusinessId,
            ClientLegalAddress = new Address
            {
                Street = this.ClientLegalAddress.Street,
                Ext = this.ClientLegalAddress.Ext,
                Int = this.ClientLegalAddress.Int,
                District = this.ClientLegalAddress.District,
                City = this.ClientLegalAddress.City,
                State = this.ClientLegalAddress.State,
                CountryId = this.ClientLegalAddress.CountryId,
                ZipCode = this.ClientLegalAddress.ZipCode
            },
            ClientName = this.ClientName,
            ClientRfc = this.ClientRfc,
            SatPaymentTypeId = this.SatPaymentTypeId,
            SatPaymentMethodId = this.SatPaymentMethodId,
            SatCfdiUsageId = this.SatCfdiUsageId,
            IvaRate = this.IvaRate,
            OtherTaxesRate = this.OtherTaxesRate,
            CurrencyTypeId = this.CurrencyTypeId,
            RequestedByEmployeeId = this.RequestedByEmployeeId,
            RequestedDate = DateTime.Now,
            Comments = this.Comments,
            TelnelorIssuerId = this.TelnelorIssuerId,
            Details = this.Details.Select(d => new ClientInvoiceDetail
            {
                Description = d.Description,
                Amount = d.Amount,
                Quantity = d.Quantity,

            }).ToList(),
            FinancialReportSection3MarkupDescription = this.FinancialReportSection3MarkupDescription,
            FinancialReportSection3MarkupValue = this.FinancialReportSection3MarkupValue
        };
    }
    /// <summary>
    /// Passes CurrencyType's ShortDescription (null when the navigation is not loaded) and Period
    /// to GetExchange. The first item of the result is stored as UsdExchange and the second as
    /// MxnToUsdExchange.
    /// </summary>
    public void SetExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        var exchange = BELROREN.Domain._Common.Utils.Utils.GetExchange(currencyTypeHistory, this.CurrencyType?.ShortDescription, this.Period);
        this.UsdExchange = exchange.Item1;
        this.MxnToUsdExchange = exchange.Item2;
    }
}
