/*
 * Holds one supplier row of a report: names, category, type, accounting and status text, location,
 * contacts, and the last evaluation's data. The only computed member is the formatted evaluation
 * date, which is derived from the stored one.
 */
namespace UseCasesDTOs.Reports
{
    public class SupplierReportDto
    {
        public string InternalId { get; set; }
        public string Name { get; set; }
        public string BusinessName { get; set; }
        public string Category { get; set; }
        public string BusinessType { get; set; }
        public string RegisteredInAccounting { get; set; }
        public string Documents { get; set; }
        public string Status { get; set; }
        public string AccountingId { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string States { get; set; }
        public string Repse { get; set; }
        public DateTime? LastEvaluation { get; set; }
        /// <summary>
        /// Evaluated on each read. It is null when LastEvaluation is null; otherwise it is a
        /// four-digit year, two-digit month and two-digit day joined by dashes.
        /// </summary>
        public string LastEvaluationFormatted => LastEvaluation?.ToString("yyyy-MM-dd");
        public byte LastEvaluationScore { get; set; }
        public string LastEvaluationResult { get; set; }
        /// <summary>
        /// The three-year average is a double, unlike the byte score, so it can hold a fractional
        /// value.
        /// </summary>
        public double Last3YearsEvaluationAvg { get; set; }
        public string Contact { get; set; }
        public string LegalRepresentative { get; set; }
    }
}
