/*
 * Flat row for the project operations report, one instance per project. It holds descriptive text,
 * schedule, progress percentages, budget and billing figures, quality-audit results, and two lists
 * of integer ids. ProjectStart, ProjectEnd and Updated arrive as preformatted strings, so a
 * consumer prints them as given and does not reformat them.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectOpReportDto
    {
        // Common fields
        public string ProjectName { get; set; }
        public string Region { get; set; }
        public string ProjectType { get; set; }
        public string Location { get; set; }
        public string ProcurementType { get; set; }
        public string PmLeader { get; set; }
        public decimal AreaM2 { get; set; }
        public decimal ServiceExpenses { get; set; }
        public string ProjectStart { get; set; }
        public string ProjectEnd { get; set; }
        public string Phase { get; set; }
        public string CurrentCondition { get; set; }
        public string CurrentStatus { get; set; }
        public decimal ProgrammedPct { get; set; }
        public decimal ReProgrammedPct { get; set; }
        public decimal RealPct { get; set; }
        public decimal DifferencePct { get; set; }
        public decimal FinishedPct { get; set; }
        public decimal BaseBudget { get; set; }
        public decimal ByContractBudget { get; set; }
        public decimal PendingForContract { get; set; }
        public decimal Deflection { get; set; }
        public decimal ExecutedBudget { get; set; }
        public decimal Billed { get; set; }
        public decimal Payed { get; set; }
        public string Risk { get; set; }
        public string DesignerProvider { get; set; }
        public string ConstructorProvider { get; set; }
        public string OtherProvider { get; set; }
        public string BusinessUnit { get; set; }
        public string Scope { get; set; }
        public string BudgetStatus { get; set; }
        public decimal DifferenceExecutedPayed { get; set; }
        public decimal BilledVsPayedPct { get; set; }
        public string Updated { get; set; }
        /// <summary>
        /// Nullable, so a project with no audit recorded can be told apart from one whose audit is
        /// false.
        /// </summary>
        public bool? AuditQA { get; set; }
        public decimal ResultQA { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// A short, so this field cannot hold values above 32767.
        /// </summary>
        public short ClientPaymentTerms { get; set; }
        // Lists
        public List<int> RestrictionList { get; set; } = new();
        public List<int> EhsList { get; set; } = new();
    }
}
