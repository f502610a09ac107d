/*
 * Update payload: the common evaluation fields plus the evaluation's own Id.
 */
namespace UseCasesDTOs.SupplierEvaluation;

public class SupplierEvaluationUpdateData : SupplierEvaluationCommonEditableData
{
    public int Id { get; set; }
}
