/*
 * Report line tied to a ClientInvoiceMaster, a project and optionally a client payment. It stores
 * only Amount and computes every converted, tax and total figure on read from the master's
 * exchange and tax rates. The master must be loaded for those values: with InvoiceMaster null,
 * each null-propagated figure falls to 0 through ??, so Total equals Amount. Navigation properties
 * are left out of JSON.
 */
using BELROREN.Domain.POCOEntities.Project;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice
{
    public class FinancialReportSection1
    {
        public int Id { get; set; }
        public int InvoiceMasterId { get; set; }
        [JsonIgnore]
        public ClientInvoiceMaster InvoiceMaster { get; set; }
        public string Description { get; set; }
        public int BusinessUnitId { get; set; }
        public string BusinessUnitName { get; set; }
        public int ProjectId { get; set; }
        [JsonIgnore]
        public BELROREN.Domain.POCOEntities.Project.Project Project { get; set; }
        public int? ClientPaymentId { get; set; }
        [JsonIgnore]
        public ProjectClientPayment ClientPayment { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Always multiplies by the master's UsdExchange without checking the currency, so Amount
        /// 100 with UsdExchange 2 gives 200.
        /// </summary>
        public decimal AmountUsd => Amount * InvoiceMaster?.UsdExchange ?? 0;
        /// <summary>
        /// If the master's CurrencyTypeId is 1, Amount comes back unchanged. Otherwise, Amount 100
        /// with UsdExchange 2 and MxnToUsdExchange 4 gives 100 * 2 / 4 = 50.
        /// </summary>
        public decimal AmountMxn => InvoiceMaster?.CurrencyTypeId == 1 ? Amount : Amount * InvoiceMaster?.UsdExchange / InvoiceMaster?.MxnToUsdExchange ?? 0;
        public decimal Iva => Amount * InvoiceMaster?.IvaRate ?? 0;
        public decimal IvaUsd => AmountUsd * InvoiceMaster?.IvaRate ?? 0;
        public decimal IvaMxn => AmountMxn * InvoiceMaster?.IvaRate ?? 0;
        public decimal OtherTaxes => Amount * InvoiceMaster?.OtherTaxesRate ?? 0;
        public decimal OtherTaxesUsd => AmountUsd * InvoiceMaster?.OtherTaxesRate ?? 0;
        public decimal OtherTaxesMxn => AmountMxn * InvoiceMaster?.OtherTaxesRate ?? 0;
        /// <summary>
        /// Each total adds the three parts in the same currency; with IvaRate 0.16 and no other
        /// taxes, Amount 100 gives 116.
        /// </summary>
        public decimal Total => Amount + Iva + OtherTaxes;
        public decimal TotalUsd => AmountUsd + IvaUsd + OtherTaxesUsd;
        public decimal TotalMxn => AmountMxn + IvaMxn + OtherTaxesMxn;
    }
}
