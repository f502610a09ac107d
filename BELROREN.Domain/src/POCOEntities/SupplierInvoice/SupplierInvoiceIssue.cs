/*
 * An Issue raised against one supplier invoice, linked by SupplierInvoiceId.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.SupplierInvoice;

public class SupplierInvoiceIssue : Issue
{
    public int SupplierInvoiceId { get; set; }
    [JsonIgnore]
    public SupplierInvoice SupplierInvoice { get; set; }
}
