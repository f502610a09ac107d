/*
 * Catalog entry with a Status text added for advanced listings.
 */
namespace UseCasesDTOs.PaymentInvoiceStatus;

public class PaymentInvoiceStatusAdvancedListItem : PaymentInvoiceStatusSimpleListItem
{
    public string Status { get; set; }
}
