namespace UseCasesDTOs.Project
{
    /// <summary>
    /// Adds display names for the employee and the work modality to the editable assignment fields.
    /// </summary>
    public class ProjectEmployeeSelectData : ProjectEmployeeEditableData
    {
        public string EmployeeName { get; set; }
        public string ProjectWorkModality { get; set; }
    }
}
