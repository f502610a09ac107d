/*
 * List row: Id plus the editable document fields, declared here directly rather than inherited.
 */
namespace UseCasesDTOs.SupplierLegalDocument;

public class SupplierLegalDocumentSimpleListItem
{
    public int Id { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string OrderId { get; set; }
    public short PaymentDays { get; set; }
}
