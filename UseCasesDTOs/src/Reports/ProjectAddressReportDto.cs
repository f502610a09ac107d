/*
 * Flat report row joining a project's status, dates, region and business unit with its address
 * fields, one string each.
 */
namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one project with its dates and address.
    /// </summary>
    public class ProjectAddressReportDto
    {
        public string ProjectName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// StartDate and EndDate are non-nullable, while DateAwarded may be null; each has a string
        /// Formatted companion set separately.
        /// </summary>
        public DateTime StartDate { get; set; }
        public string StartDateFormatted { get; set; }
        public DateTime EndDate { get; set; }
        public string EndDateFormatted { get; set; }
        public DateTime? DateAwarded { get; set; }
        public string DateAwardedFormatted { get; set; }
        public string ProjectRegion { get; set; }
        public string ProjectBusinessUnit { get; set; }
        public string Street { get; set; }
        public string Ext { get; set; }
        public string Int { get; set; }
        /// <summary>
        /// The district field is named Colony here.
        /// </summary>
        public string Colony { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
    }
}
