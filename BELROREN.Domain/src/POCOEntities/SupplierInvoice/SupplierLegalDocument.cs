/*
 * A supplier's stored file with an order id as text and a number of payment days. Invoice details
 * reference it through their Order property.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.SupplierInvoice;

public class SupplierLegalDocument
{
    public int Id { get; set; }
    public int SupplierId { get; set; }
    [JsonIgnore]
    public Supplier.Supplier Supplier { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string OrderId { get; set; }
    public short PaymentDays { get; set; }
}
