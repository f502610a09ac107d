/*
 * Single-record view that has exactly the advanced list item's properties and adds none.
 */
namespace UseCasesDTOs.PaymentInvoiceStatus;

public class PaymentInvoiceStatusSelect : PaymentInvoiceStatusAdvancedListItem
{
}
