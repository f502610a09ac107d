/*
 * Records a cancellation request for a client invoice: the request, its support files, comments
 * and dates. It points at ClientInvoiceMaster twice, once for the cancelled invoice and once,
 * optionally, for a replacement invoice.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice;
public class ClientInvoiceCanceled
{
    public int ClientInvoiceId { get; set; }
    [JsonIgnore] public ClientInvoiceMaster ClientInvoice { get; set; }
    /// <summary>
    /// Nullable, so a cancellation can exist without a replacement invoice.
    /// </summary>
    public int? ClientReInvoiceId { get; set; }
    [JsonIgnore] public ClientInvoiceMaster ClientReInvoice { get; set; }

    public string ClientRequest { get; set; }
    public string ClientRequestFilePath { get; set; }
    public string Comments { get; set; }
    public DateTime? SetRequestedDate { get; set; }
    public string SupportEmailFile { get; set; }
    public string SupportEmailFilePath { get; set; }

    /// <summary>
    /// Set to local time when the object is constructed, unlike the nullable SetRequestedDate and
    /// CanceledDate.
    /// </summary>
    public DateTime RequestedDate { get; set; } = DateTime.Now;
    public DateTime? CanceledDate { get; set; }
    public string CanceledDocument { get; set; }
    public string CanceledDocumentFilePath { get; set; }
}
