namespace UseCasesDTOs.SupplierEvaluation;

/// <summary>
/// Editable fields of a supplier evaluation; each criterion is rated 0 to 2.
/// </summary>
public class SupplierEvaluationCommonEditableData
{
    public string ProjectName { get; set; }
    public DateTime? ProjectClosedDate { get; set; }
    public string Location { get; set; }
    public byte Availability { get; set; }
    public byte Quality { get; set; }
    public byte DeliverTime { get; set; }
    public byte Price { get; set; }
    public byte Flexibility { get; set; }
    public byte PolicyCompliance { get; set; }
    public byte FinancialEvaluation { get; set; }
}
