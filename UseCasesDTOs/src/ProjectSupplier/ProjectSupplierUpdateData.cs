/*
 * Update payload: the editable supplier fields and the Id, without ProjectId or documents.
 */
namespace UseCasesDTOs.ProjectSupplier;

public class ProjectSupplierUpdateData : ProjectSupplierCommonEditableData
{
    public int Id { get; set; }
}
