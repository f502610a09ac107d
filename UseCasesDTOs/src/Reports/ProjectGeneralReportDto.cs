/*
 * Flattens one project into a report row. Catalog values appear as text, and costs are given both
 * in the project currency and in USD. Several dates are kept twice, as a DateTime and as a
 * formatted string.
 */
namespace UseCasesDTOs.Reports
{
    public class ProjectGeneralReportDto
    {
        public string Client { get; set; }
        public string Region { get; set; }
        public string AccountingId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectType { get; set; }
        public string ProjectProcurementType { get; set; }
        public string Assignment { get; set; }
        public string ClientAcceptanceBy { get; set; }
        public string ProjectDelivery { get; set; }
        public string RealEstateType { get; set; }
        public string PrincipalOrAdvisoryAgency { get; set; }
        public int SquareMeters { get; set; }
        public string Currency { get; set; }
        public decimal HardCosts { get; set; }
        public decimal SoftCosts { get; set; }
        /// <summary>
        /// The USD costs are separate settable values placed beside HardCosts and SoftCosts.
        /// Nothing here derives one from the other.
        /// </summary>
        public decimal HardCostsUsd { get; set; }
        public decimal SoftCostsUsd { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// The formatted date is a separate settable string, not computed from StartDate, so the
        /// two can disagree if only one of them is filled. The same holds for the other formatted
        /// dates in this class.
        /// </summary>
        public string StartDateFormatted { get; set; }
        public DateTime EstimatedEndDate { get; set; }
        public string EstimatedEndDateFormatted { get; set; }
        /// <summary>
        /// DateAwarded and Referral exist here only as text, unlike the nullable date and the bool
        /// in ProjectCommonEditableData.
        /// </summary>
        public string DateAwarded { get; set; }
        public string Referral { get; set; }
        public string Broker { get; set; }
        public decimal BrokerPercentage { get; set; }
        public string NameWd { get; set; }
        public string BusinessUnit { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// ApprovedDate is nullable, so a project that has not been approved carries null instead
        /// of a default date.
        /// </summary>
        public DateTime? ApprovedDate { get; set; }
        public string ApprovedDateFormatted { get; set; }
        public short ClientPaymentTerms { get; set; }
    }
}
