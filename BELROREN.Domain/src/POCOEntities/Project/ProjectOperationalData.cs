/*
 * Stores a project's operational snapshot: progress percentages, budget and billing amounts, risk
 * and restriction notes, providers, scope and QA results. It computes nothing, and every value is
 * kept as given. ProjectId is the link to Project, whose navigation is left out of JSON.
 */
namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectOperationalData
{
    public int ProjectId { get; set; }
    [System.Text.Json.Serialization.JsonIgnore]
    public Project? Project { get; set; }

    public string? Phase { get; set; }
    public string? CurrentCondition { get; set; }
    public decimal ProgrammedPct { get; set; }
    public decimal ReProgrammedPct { get; set; }
    public decimal RealPct { get; set; }
    public decimal FinishedPct { get; set; }

    public decimal BaseBudget { get; set; }
    public decimal AmountByContract { get; set; }
    public decimal PendingForContract { get; set; }
    public decimal ExecutedBudget { get; set; }
    public decimal AmountBilled { get; set; }
    public decimal AmountPayed { get; set; }

    public string? Risk { get; set; }
    public string? Restrictions { get; set; }
    public string? EHS { get; set; }

    public string? DesignerProvider { get; set; }
    public string? ConstructorProvider { get; set; }
    public string? OtherProvider { get; set; }

    public string? ProjectScope { get; set; }

    /// <summary>
    /// Null when no update time has been recorded.
    /// </summary>
    public DateTime? Updated { get; set; }

    /// <summary>
    /// AuditQA can be null, while ResultQA always holds a number, which is zero by default.
    /// </summary>
    public bool? AuditQA { get; set; }
    public decimal ResultQA { get; set; }

}
