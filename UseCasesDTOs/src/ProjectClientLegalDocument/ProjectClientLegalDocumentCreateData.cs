/*
 * Create payload: the shared editable fields plus the owning ProjectId.
 */
namespace UseCasesDTOs.ProjectClientLegalDocument;

public class ProjectClientLegalDocumentCreateData : ProjectClientLegalDocumentCommonEditableData
{
    public int ProjectId { get; set; }
}
