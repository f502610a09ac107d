/*
 * Update payload for a deregister type: the shared description plus the id of the record to
 * change.
 */
namespace UseCasesDTOs.DeregisterType;
public class DeregisterTypeUpdateData : DeregisterTypeCommonEditableData
{
    public int Id { get; set; }
}
