/*
 * Flat report row joining a project, one of its employees and that assignment's period and
 * percentages.
 */
namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one staff assignment of a project, with the employee's details.
    /// </summary>
    public class ProjectEmployeeReportDto
    {
        public string Client { get; set; }
        public string ProjectName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The project dates StartDate and EndDate are always set; DateAwarded may be null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public string StartDateFormatted { get; set; }
        public DateTime EndDate { get; set; }
        public string EndDateFormatted { get; set; }
        public DateTime? DateAwarded { get; set; }
        public string DateAwardedFormatted { get; set; }
        public string Employee { get; set; }
        public string Scheme { get; set; }
        public string Relocation { get; set; }
        public string EmployeeStatus { get; set; }
        /// <summary>
        /// The employee dates HireDate, CwHiredDate and UnregisteredDate are nullable, each with a
        /// Formatted string set apart from it.
        /// </summary>
        public DateTime? HireDate { get; set; }
        public string HireDateFormatted { get; set; }
        public DateTime? CwHiredDate { get; set; }
        public string CwHiredDateFormatted { get; set; }
        public DateTime? UnregisteredDate { get; set; }
        public string UnregisteredDateFormatted { get; set; }
        public string ProjectRegion { get; set; }
        public string ProjectBusinessUnit { get; set; }
        /// <summary>
        /// FromDate and ToDate are non-nullable and distinct from the project's StartDate and
        /// EndDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public string FromDateFormatted { get; set; }
        public DateTime ToDate { get; set; }
        public string ToDateFormatted { get; set; }
        /// <summary>
        /// WorkingPct and ClientCostPct are plain decimals; their scale, fraction or hundred-based,
        /// is not fixed by this class.
        /// </summary>
        public decimal WorkingPct { get; set; }
        public decimal ClientCostPct { get; set; }
        public string Position { get; set; }
        public string WorkModality { get; set; }
    }
}
