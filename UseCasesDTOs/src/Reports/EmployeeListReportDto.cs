/*
 * Flat report row mixing text, decimal salaries and dates; each nullable date comes paired with a
 * string Formatted twin for display.
 */
namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one employee with the latest salary, contract and contact data.
    /// </summary>
    public class EmployeeListReportDto
    {
        public string Name { get; set; }
        public string FatherLastName { get; set; }
        public string MotherLastName { get; set; }
        public string IdRH { get; set; }
        /// <summary>
        /// Two salary amounts; SalaryDifference beside them is a separate settable value, not
        /// computed by this class.
        /// </summary>
        public decimal SalaryTelnelor { get; set; }
        public decimal SalaryNorvatec { get; set; }
        public decimal SalaryDifference { get; set; }
        public string TelnelorUnit { get; set; }
        public string BusinessUnit { get; set; }
        /// <summary>
        /// EntryDate and EntryDateFormatted are set independently, and nothing here derives one
        /// from the other, so keep them in step. The same holds for PayrollMoveDate, ContractDue
        /// and DeregisterDate.
        /// </summary>
        public DateTime? EntryDate { get; set; }
        public string EntryDateFormatted { get; set; }
        public DateTime? PayrollMoveDate { get; set; }
        public string PayrollMoveDateFormatted { get; set; }
        public string DifferentialScheme { get; set; }
        public string Location { get; set; }
        public string Relocation { get; set; }
        public string EmployeeJobTitleLevel { get; set; }
        public string TelnelorTemporalEmail { get; set; }
        public string TelnelorEmail { get; set; }
        public string TelnelorPhone { get; set; }
        public string SavingFunds { get; set; }
        public string ContractType { get; set; }
        public DateTime? ContractDue { get; set; }
        public string ContractDueFormatted { get; set; }
        public string Benefit { get; set; }
        public string FuelCard { get; set; }
        public string RiskImss { get; set; }
        public string RiskSyndicate { get; set; }
        public string CurrencyType { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// DeregisterDate is nullable, so an employee without one leaves it null.
        /// </summary>
        public DateTime? DeregisterDate { get; set; }
        public string DeregisterDateFormatted { get; set; }
    }
}
