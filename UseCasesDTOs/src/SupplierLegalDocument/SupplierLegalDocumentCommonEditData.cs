namespace UseCasesDTOs.SupplierLegalDocument;

/// <summary>
/// Editable fields of a supplier contract document: the file, the order or contract number and the
/// payment terms in days.
/// </summary>
public class SupplierLegalDocumentCommonEditData
{
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string OrderId { get; set; }
    public short PaymentDays { get; set; }
}
