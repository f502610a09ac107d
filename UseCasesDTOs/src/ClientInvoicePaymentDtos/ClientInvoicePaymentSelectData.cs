/*
 * Payment detail view: editable fields plus id, currency text and who registered it.
 */
namespace UseCasesDTOs.ClientInvoicePaymentDtos
{
    public class ClientInvoicePaymentSelectData : ClientInvoicePaymentCommonEditableData
    {
        public int Id { get; set; }
        public string? CurrencyType { get; set; }
        public string? RegisteredBy { get; set; }
    }
}
