namespace UseCasesDTOs.Project
{
    /// <summary>
    /// Describes one employee's assignment to a project: employee and work-modality ids, relocation
    /// text, the date range, working and client-cost percentages, and a byte position code.
    /// </summary>
    public class ProjectEmployeeEditableData
    {
        public int EmployeeId { get; set; }
        public byte ProjectWorkModalityId { get; set; }
        public string Relocation { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public decimal WorkingPct { get; set; }
        public decimal ClientCostPct { get; set; }
        public byte Position { get; set; }
    }
}
