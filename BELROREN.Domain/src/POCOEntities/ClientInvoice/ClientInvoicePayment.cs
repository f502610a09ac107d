/*
 * Records one payment against a client invoice: its date, payment complement files, currency paid,
 * amounts and exchange rate, and who registered it. Nothing here derives AmountPayed, InvoicePayed
 * or IsPayed from each other; each is stored as given.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice;
public class ClientInvoicePayment
{
    public int Id { get; set; }
    public int ClientInvoiceId { get; set; }
    [JsonIgnore] public ClientInvoiceMaster ClientInvoice { get; set; }

    public DateTime PaymentDate { get; set; }

    public string PaymentComplementPdf { get; set; }
    public string PaymentComplementPdfFilePath { get; set; }
    public string PaymentComplementXml { get; set; }
    public string PaymentComplementXmlFilePath { get; set; }

    public int CurrencyPayedId { get; set; }
    [JsonIgnore] public BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType CurrencyPayed { get; set; }

    public decimal AmountPayed { get; set; }
    public decimal InvoicePayed { get; set; }
    /// <summary>
    /// Defaults to 1 when not set.
    /// </summary>
    public decimal ExchangeRate { get; set; } = 1;
    public string RegisteredBy { get; set; }
    /// <summary>
    /// Inserted defaults to local time while Updated defaults to UTC, so comparing the two needs a
    /// conversion.
    /// </summary>
    public DateTime Inserted { get; set; } = DateTime.Now;
    public DateTime Updated { get; set; } = DateTime.UtcNow;
    public string Comments { get; set; }
    public bool IsPayed { get; set; }
}
