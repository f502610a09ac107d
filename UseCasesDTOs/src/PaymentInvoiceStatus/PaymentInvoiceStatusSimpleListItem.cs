/*
 * Base of the payment invoice status chain; it adds nothing to GenericCatalog.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.PaymentInvoiceStatus;

public class PaymentInvoiceStatusSimpleListItem : GenericCatalog
{
}
