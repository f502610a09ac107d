/*
 * Attaches an Issue to one ClientInvoiceMaster through ClientInvoiceId and its navigation.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice;
public class ClientInvoiceIssue : Issue
{
    public int ClientInvoiceId { get; set; }
    [JsonIgnore] public ClientInvoiceMaster ClientInvoice { get; set; }
}
