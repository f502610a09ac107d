/*
 * Read model for one project. It extends the editable project fields with the Id, display texts
 * resolved from related records, the status and the Staff list.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectSelectData : ProjectCommonEditableData
    {
        public int Id { get; set; }
        public string Client { get; set; }
        public string LocationFullText { get; set; }
        public string Region { get; set; }
        public string BusinessUnit { get; set; }
        public string ProjectType { get; set; }
        public string ProjectProcurementTypeText { get; set; }
        public string Assignment { get; set; }
        public string StartDateText { get; set; }
        public string EstimatedEndDateText { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// StatusId is the raw code behind the Status text; as a byte it is limited to 0 to 255.
        /// </summary>
        public byte StatusId { get; set; }
        public string CurrencyType { get; set; }
        public bool CanMoveToPM { get; set; }
        public string ProjectDelivery { get; set; }
        public string RealEstateType { get; set; }
        public string PrincipalOrAdvisoryAgency { get; set; }
        /// <summary>
        /// Starts empty, so a project with no assigned staff gives an empty list rather than null.
        /// </summary>
        public List<ProjectEmployeeSelectData> Staff { get; set; } = new();
        public bool NewFieldsRequired { get; set; }
        public string OperationDataUpdated { get; set; }
        public int OpAdminId { get; set; }
    }
}
