/*
 * Report line tied to a ClientInvoiceMaster, a supplier and a project, plus an optional client
 * payment. It also records a supplier invoice reference and an optional invoice date. Only Amount
 * is stored; the USD, MXN, tax and total figures are computed on read from the master's rates.
 * With InvoiceMaster null, each null-propagated figure falls to 0 through ??, so Total equals
 * Amount. Navigation properties stay out of JSON.
 */
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice
{
    public class FinancialReportSection2
    {
        public int Id { get; set; }
        public int InvoiceMasterId { get; set; }
        [JsonIgnore]
        public ClientInvoiceMaster InvoiceMaster { get; set; }
        public string Description { get; set; }
        public string Invoice { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public int SupplierId { get; set; }
        [JsonIgnore]
        public Supplier.Supplier Supplier { get; set; }
        public int ProjectId { get; set; }
        [JsonIgnore]
        public BELROREN.Domain.POCOEntities.Project.Project Project { get; set; }
        public int? ClientPaymentId { get; set; }
        [JsonIgnore]
        public ProjectClientPayment ClientPayment { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Always multiplies by the master's UsdExchange regardless of currency, so Amount 50 with
        /// UsdExchange 3 gives 150.
        /// </summary>
        public decimal AmountUsd => Amount * InvoiceMaster?.UsdExchange ?? 0;
        /// <summary>
        /// A master CurrencyTypeId of 1 returns Amount as is. Otherwise Amount is multiplied by
        /// UsdExchange and divided by MxnToUsdExchange, so 50 * 3 / 6 = 25.
        /// </summary>
        public decimal AmountMxn => InvoiceMaster?.CurrencyTypeId == 1 ? Amount : Amount * InvoiceMaster?.UsdExchange / InvoiceMaster?.MxnToUsdExchange ?? 0;
        public decimal Iva => Amount * InvoiceMaster?.IvaRate ?? 0;
        public decimal IvaUsd => AmountUsd * InvoiceMaster?.IvaRate ?? 0;
        public decimal IvaMxn => AmountMxn * InvoiceMaster?.IvaRate ?? 0;
        public decimal OtherTaxes => Amount * InvoiceMaster?.OtherTaxesRate ?? 0;
        public decimal OtherTaxesUsd => AmountUsd * InvoiceMaster?.OtherTaxesRate ?? 0;
        public decimal OtherTaxesMxn => AmountMxn * InvoiceMaster?.OtherTaxesRate ?? 0;
        /// <summary>
        /// Totals add amount, tax and other taxes in one currency; for example 25 + 4 + 0 gives 29.
        /// </summary>
        public decimal Total => Amount + Iva + OtherTaxes;
        public decimal TotalUsd => AmountUsd + IvaUsd + OtherTaxesUsd;
        public decimal TotalMxn => AmountMxn + IvaMxn + OtherTaxesMxn;
    }
}
