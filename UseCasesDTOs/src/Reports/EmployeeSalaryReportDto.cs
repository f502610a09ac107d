namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one salary record of an employee, with its change against the previous record and the record of a year before.
    /// </summary>
    public class EmployeeSalaryReportDto
    {
        public string FullName { get; set; }
        public string Currency { get; set; }
        public string BusinessUnit { get; set; }
        public string Scheme { get; set; }
        public string Status { get; set; }
        public decimal? SalaryTelnelor { get; set; }
        public decimal? SalaryNorvatec { get; set; }
        public DateTime? Updated { get; set; }
        public DateTime EntryDate { get; set; }
        public DateTime? PayrollMoveDate { get; set; }
        public decimal? PreviousSalaryTelnelorPct { get; set; }
        public decimal? PreviousSalaryNorvatecPct { get; set; }
        public decimal? LastYearSalaryTelnelorPct { get; set; }
        public decimal? LastYearSalaryNorvatecPct { get; set; }
    }
}
