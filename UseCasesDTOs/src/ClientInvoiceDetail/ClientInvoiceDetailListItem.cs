/*
 * List row for an invoice line: editable fields plus id and decimal Subtotal, Iva, OtherTaxes and
 * Total; none are computed here.
 */
namespace UseCasesDTOs.ClientInvoiceDetail
{
    public class ClientInvoiceDetailListItem : ClientInvoiceDetailCommonEditableData
    {
        public int Id { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Iva { get; set; }
        public decimal OtherTaxes { get; set; }
        public decimal Total { get; set; }
    }
}
