/*
 * Flat report row for a project contact: project status, dates, region and business unit, the
 * client name and the contact's details.
 */
namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one contact role of a project; ContactType names the role.
    /// </summary>
    public class ProjectContactReportDto
    {
        public string ProjectName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// StartDate and EndDate cannot be null, unlike DateAwarded; each date has its own string
        /// Formatted field.
        /// </summary>
        public DateTime StartDate { get; set; }
        public string StartDateFormatted { get; set; }
        public DateTime EndDate { get; set; }
        public string EndDateFormatted { get; set; }
        public DateTime? DateAwarded { get; set; }
        public string DateAwardedFormatted { get; set; }
        public string ProjectRegion { get; set; }
        public string ProjectBusinessUnit { get; set; }
        public string ClientName { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }
        public string ContactPhone { get; set; }
        public string ContactNotes { get; set; }
        public string ContactType { get; set; }
    }
}
