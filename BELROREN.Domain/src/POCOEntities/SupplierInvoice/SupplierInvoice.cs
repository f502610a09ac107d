/*
 * Models a supplier invoice as it moves through an approval and payment workflow. It keeps its own
 * supplier name, RFC and legal address, tracks Status and when that status last changed, and holds
 * detail lines and issues. Exchange rates are not persisted. Detail lines compute AmountUsd and
 * AmountMxn from UsdExchange and MxnToUsdExchange, and both rates stay at 1 until SetExchange is
 * called with the currency history and with CurrencyType loaded. PeriodLargeText turns the Period
 * string into an upper-cased month label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Text.Json.Serialization;
using BELROREN.Domain._Common.Utils;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace BELROREN.Domain.POCOEntities.SupplierInvoice;

public class SupplierInvoice
{ 
    public int Id { get; set; }
    public int SupplierId { get; set; }
    
    [JsonIgnore] 
    public BELROREN.Domain.POCOEntities.Supplier.Supplier Supplier { get; set; }
    /// <summary>
    /// SupplierLegalAddress, SupplierName and SupplierRfc are stored on the invoice itself, apart
    /// from the Supplier row.
    /// </summary>
    public Address SupplierLegalAddress { get; set; }
    public string SupplierName { get; set; }
    public string SupplierRfc { get; set; }
    public decimal IvaRate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public int CurrencyTypeId { get; set; }
    [JsonIgnore] 
    public CurrencyType CurrencyType { get; set; }
    public int RequestedByEmployeeId { get; set; }
    [JsonIgnore] 
    public Employee RequestedByEmployee { get; set; }
    public DateTime? RequestedDate { get; set; }
    public string Comments { get; set; }
    public string Period { get; set; }

    public int? GrNumber { get; set; }

    public bool IsPmSupplier { get; set; }

    public SupplierInvoiceStatusEnum Status { get; set; }

    /// <summary>
    /// Defaults to local creation time. Status has a plain setter, so this date changes only when
    /// it is assigned directly.
    /// </summary>
    public DateTime LastStatusChangeDate { get; set; } = DateTime.Now;

    public string? InvoiceNumber { get; set; }
    public string? InvoicePdf { get; set; }
    public string? InvoiceXml { get; set; }
    public DateTime? IssuedDate { get; set; }
    public DateTime? EstimatedPaymentDate { get; set; }
    public DateTime? PaymentDate { get; set; }
    
    [JsonIgnore]
    public ICollection<SupplierInvoiceDetail> Details { get; set; } =
        new HashSet<SupplierInvoiceDetail>();

    [JsonIgnore]
    public ICollection<SupplierInvoiceIssue> Issues { get; set; } =
        new HashSet<SupplierInvoiceIssue>();

    /// <summary>
    /// NotMapped means these rates are not stored. Both default to 1, so amounts pass through
    /// unconverted until SetExchange runs.
    /// </summary>
    [NotMapped]
    public decimal UsdExchange { get; set; } = decimal.One;
    [NotMapped]
    public decimal MxnToUsdExchange { get; set; } = decimal.One;

    /// <summary>
    /// Reads the first 4 characters of Period as the year and the rest as the month. For example,
    /// "202403" gives 1 March 2024, which is formatted as "MMM yyyy" in es-US culture and
    /// upper-cased. It throws if Period is null, is shorter than 4 characters, or holds a month
    /// outside 1 to 12.
    /// </summary>
    public string PeriodLargeText
    {
        get
        {
            var year = Convert.ToInt32(Period.Substring(0, 4));
            var month = Period;
            return new DateTime(year, Convert.ToInt32(month.Substring(4, month.Length - 4)), 1)
                .ToString("MMM yyyy", new CultureInfo("es-US"))
                .ToUpper();
        }
    }

    /// <summary>
    /// True for every status in the approval chain, up to and including
    /// PendingForPayment.
    /// </summary>
    public bool IsApprovalStatus => Status switch
    {
        SupplierInvoiceStatusEnum.Pending or
            SupplierInvoiceStatusEnum.ApprovedByOp or
            SupplierInvoiceStatusEnum.ApprovedByNorvatec or
            SupplierInvoiceStatusEnum.PendingForPayment => true,
        _ => false
    };

    /// <summary>
    /// Passes the history, the currency's ShortDescription and Period to Utils.GetExchange, then
    /// stores the two rates it returns. ShortDescription is null when CurrencyType is not loaded.
    /// </summary>
    public void SetExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        (UsdExchange, MxnToUsdExchange) =
            Utils.GetExchange(currencyTypeHistory, CurrencyType?.ShortDescription, Period);
    }
}
