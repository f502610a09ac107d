/*
 * List row for one evaluation; Score is a byte and Result its text, with ProjectClosedDate
 * optional.
 */
namespace UseCasesDTOs.SupplierEvaluation;

public class SupplierEvaluationAdvancedListItem
{
    public int Id { get; set; }
    public string ProjectName { get; set; }
    public DateTime? ProjectClosedDate { get; set; }
    public string ProjectLocation { get; set; }
    public byte Score { get; set; }
    public string Result { get; set; }
}
