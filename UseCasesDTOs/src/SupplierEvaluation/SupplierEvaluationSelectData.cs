namespace UseCasesDTOs.SupplierEvaluation;

/// <summary>
/// Evaluation detail; the evaluation date comes as display text.
/// </summary>
public class SupplierEvaluationSelectData : SupplierEvaluationCommonEditableData
{
    public int Id { get; set; }
    public string EvaluationDate { get; set; }
    public byte Score { get; set; }
    public string Result { get; set; }
}
