/*
 * Links a ClientInvoiceMaster to a Recognizance with a cancelled amount, a flow status and
 * comments. The conversions read the recognizance's currency and the invoice's exchange rates, so
 * both navigation properties must be loaded; a missing one throws NullReferenceException. Both are
 * left out of JSON.
 */
using BELROREN.Domain.Enums;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice
{
    public class RecognizanceCancellation
    {
        public int ClientInvoiceId { get; set; }
        [JsonIgnore]
        public ClientInvoiceMaster ClientInvoice { get; set; }
        public int RecognizanceId { get; set; }
        [JsonIgnore]
        public Recognizance Recognizance { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// A recognizance CurrencyTypeId of 2 returns Amount; otherwise Amount 80 with invoice
        /// UsdExchange 2 gives 160.
        /// </summary>
        public decimal AmountUsd => Recognizance.CurrencyTypeId == 2 ? Amount : Amount * ClientInvoice.UsdExchange;
        public decimal AmountMxn => Recognizance.CurrencyTypeId == 1 ? Amount : Amount * ClientInvoice.UsdExchange / ClientInvoice.MxnToUsdExchange;
        public GenericFlowStatusEnum Status { get; set; }
        public string Comments { get; set; }
    }
}
