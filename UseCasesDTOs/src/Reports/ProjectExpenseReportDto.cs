/*
 * Holds one expense line of a project report: the project's name, region and business unit, the
 * balance, the expense text, the client cost, and the estimated and real supplier payments and
 * fees. Being a record, two rows with equal values compare as equal.
 */
namespace UseCasesDTOs.Reports
{
    public record ProjectExpenseReportDto
    {
        public string ProjectName { get; set; }
        public string ProjectRegion { get; set; }
        public string ProjectBusinessUnit { get; set; }
        public decimal Balance { get; set; }
        public string Expense { get; set; }
        public decimal ClientCost { get; set; }
        public decimal EstimatedSupplierPayment { get; set; }
        public decimal EstimatedFee { get; set; }
        public decimal RealSupplierPayment { get; set; }
        public decimal RealFee { get; set; }
    }
}
