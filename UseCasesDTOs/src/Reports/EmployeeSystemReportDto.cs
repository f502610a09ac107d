namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one employee with the user name and profiles held in the system.
    /// </summary>
    public class EmployeeSystemReportDto
    {
        public string FullName { get; set; }
        public string BusinessUnit { get; set; }
        public string Scheme { get; set; }
        public string Status { get; set; }
        public string Username { get; set; }
        public string Profile { get; set; }
        public string ExtraProfile { get; set; }
    }
}
