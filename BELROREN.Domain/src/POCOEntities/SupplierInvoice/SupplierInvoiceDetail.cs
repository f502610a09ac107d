/*
 * One line of a supplier invoice that charges an Amount to a project and an expense. It can be
 * tied to a supplier payment and an order document, and split across client invoices through
 * ClientInvoiceList. Its converted amounts read from the parent invoice, so SupplierInvoice must
 * be loaded and have had SetExchange applied.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;

namespace BELROREN.Domain.POCOEntities.SupplierInvoice;

public class SupplierInvoiceDetail
{
    public int Id { get; set; }
    public int SupplierInvoiceId { get; set; }
    [JsonIgnore] 
    public SupplierInvoice SupplierInvoice { get; set; }
    public string Description { get; set; }
    public int ProjectId { get; set; }
    [JsonIgnore] 
    public Project.Project Project { get; set; }
    public int? SupplierPaymentId { get; set; }
    [JsonIgnore] 
    public ProjectSupplierPayment SupplierPayment { get; set; }
    public decimal Amount { get; set; }
    public int ExpenseId { get; set; }
    [JsonIgnore] 
    public Expense Expense { get; set; }
    public int? OrderId { get; set; }
    [JsonIgnore]
    public SupplierLegalDocument Order { get; set; }
    public string ContractFile { get; set; }
    public short PaymentDays { get; set; }

    /// <summary>
    /// When CurrencyTypeId is 2, Amount is returned unchanged; for any other id it is multiplied by
    /// UsdExchange. A null SupplierInvoice throws here.
    /// </summary>
    public decimal AmountUsd => SupplierInvoice.CurrencyTypeId == 2 ? Amount : Amount * SupplierInvoice.UsdExchange;

    /// <summary>
    /// When CurrencyTypeId is 1, Amount is returned unchanged; otherwise it is Amount × UsdExchange
    /// ÷ MxnToUsdExchange. For example, 100 × 1 ÷ 0.05 = 2000. A zero MxnToUsdExchange throws
    /// DivideByZeroException.
    /// </summary>
    public decimal AmountMxn => SupplierInvoice.CurrencyTypeId == 1 
        ? Amount 
        : Amount * SupplierInvoice.UsdExchange / SupplierInvoice.MxnToUsdExchange;

    [JsonIgnore]
    public ICollection<SupplierInvoiceDetail_ClientInvoice> ClientInvoiceList { get; set; } =
        new HashSet<SupplierInvoiceDetail_ClientInvoice>();
}
