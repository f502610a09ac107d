/*
 * Create payload: the common evaluation fields plus the SupplierId it belongs to.
 */
namespace UseCasesDTOs.SupplierEvaluation;

public class SupplierEvaluationCreateData : SupplierEvaluationCommonEditableData
{
    public int SupplierId { get; set; }
}
