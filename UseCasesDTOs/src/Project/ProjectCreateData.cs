/*
 * Extends the shared project fields with the staff to attach at creation, one list per role
 * (director, sub-director, PM leader and PM support), each starting empty.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectCreateData : ProjectCommonEditableData
    {
        public List<ProjectEmployeeEditableData> Director { get; set; } = new();
        public List<ProjectEmployeeEditableData> SubDirector { get; set; } = new();
        public List<ProjectEmployeeEditableData> PmLeader { get; set; } = new();
        public List<ProjectEmployeeEditableData> PmSupport { get; set; } = new();
    }
}
