/*
 * Describes one project assignment seen from the employee's side: the project's display data and
 * status, plus the work modality, date range, working and client-cost percentages, and position.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectByEmployeeAdvancedListItem
    {
        public int Id { get; set; }
        public string ProjectName { get; set; }
        public string Status { get; set; }
        public byte StatusId { get; set; }
        public string BusinessUnit { get; set; }
        public string Client { get; set; }
        public string Region { get; set; }
        public string ProjectWorkModality { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public decimal WorkingPct { get; set; }
        public decimal ClientCostPct { get; set; }
        /// <summary>
        /// Position is text here, while ProjectEmployeeEditableData stores it as a byte code.
        /// </summary>
        public string Position { get; set; }
    }
}
