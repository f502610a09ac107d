/*
 * Update shape: the shared editable business fields plus the Id of the record to change.
 */
namespace UseCasesDTOs.ClientBusiness;

public class ClientBusinessUpdateData : ClientBusinessCommonEditableData
{
    public int Id { get; set; }
}
