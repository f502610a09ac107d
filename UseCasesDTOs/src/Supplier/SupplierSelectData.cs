using UseCasesDTOs.SupplierEvaluation;

namespace UseCasesDTOs.Supplier;

/// <summary>
/// Supplier detail: the editable fields plus the descriptions of its category and enums, and its
/// evaluations.
/// </summary>
public class SupplierSelectData : SupplierCommonEditableData
{
    public int Id { get; set; }
    public string FullAddress { get; set; }
    public string SupplierCategory { get; set; }
    public string TaxpayerType { get; set; }
    public string Documents { get; set; }
    public string Repse { get; set; }
    public List<SupplierEvaluationAdvancedListItem> Evaluations { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
}
