/*
 * Holds one line of a client invoice and derives its taxes and currency amounts from the parent
 * ClientInvoiceMaster. Every computed property except Subtotal reads InvoiceMaster, so it must be
 * loaded first.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice;
public class ClientInvoiceDetail
{
    public int Id { get; set; }
    public int InvoiceMasterId { get; set; }
    [JsonIgnore] public ClientInvoiceMaster InvoiceMaster { get; set; }
    public string Description { get; set; }
    public decimal Amount { get; set; }

    public decimal Subtotal => Amount * Quantity;
    /// <summary>
    /// Example: Amount 100, Quantity 2, IvaRate 0.16 and OtherTaxesRate 0 give Subtotal 200, Iva
    /// 32, OtherTaxes 0 and Total 232.
    /// </summary>
    public decimal Iva => Amount * Quantity * InvoiceMaster.IvaRate;
    public decimal OtherTaxes => Amount * Quantity * InvoiceMaster.OtherTaxesRate;
    public decimal Total => Amount * Quantity + Iva + OtherTaxes;
    public decimal Quantity { get; set; }

    public decimal AmountUsd
    {
        get
        {
            // When CurrencyTypeId is 2 the amount is returned unchanged; any other id multiplies
            // by UsdExchange, which stays 1 until SetExchange runs.
            if (InvoiceMaster.CurrencyTypeId == 2)
                return Amount;
            else
                return Amount * InvoiceMaster.UsdExchange;
        }
    }

    public decimal AmountMxn
    {
        get
        {
            // A MxnToUsdExchange of 0 makes the division throw DivideByZeroException. Example:
            // Amount 10, UsdExchange 20 and MxnToUsdExchange 1 give 200.
            if (InvoiceMaster.CurrencyTypeId == 1)
                return Amount;
            else
                return (Amount * InvoiceMaster.UsdExchange) / InvoiceMaster.MxnToUsdExchange;
        }
    }
}
