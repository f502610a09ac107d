/*
 * Holds a project's operational status: phase and condition text, progress percentages, budget and
 * payment figures, risk and provider names, scope, a QA audit result and two lists of integer ids.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectOperationalDataDto
    {
        public string Phase { get; set; }
        public string CurrentCondition { get; set; }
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
        public string Risk { get; set; }
        public string DesignerProvider { get; set; }
        public string ConstructorProvider { get; set; }
        public string OtherProvider { get; set; }
        public string Scope { get; set; }
        /// <summary>
        /// Updated and AuditQA are nullable, so an unset value stays distinct from a real one.
        /// ResultQA, by contrast, defaults to zero.
        /// </summary>
        public DateTime? Updated { get; set; }
        public bool? AuditQA { get; set; }
        public decimal ResultQA { get; set; }
        /// <summary>
        /// Both id lists start out empty, so they can be enumerated without a null check unless a
        /// caller assigns null.
        /// </summary>
        public List<int> RestrictionList { get; set; } = new();
        public List<int> EhsList { get; set; } = new();
    }
}
