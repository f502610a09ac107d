/*
 * Update payload: the shared editable fields plus the Id of the document.
 */
namespace UseCasesDTOs.ProjectClientLegalDocument;

public class ProjectClientLegalDocumentUpdateData : ProjectClientLegalDocumentCommonEditableData
{
    public int Id { get; set; }
}
