/*
 * Read model for one deregister type: the inherited description, plus the id and the status as
 * both text and a byte code.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.DeregisterType;

public class DeregisterTypeSelectData : DeregisterTypeCommonEditableData
{
    public int Id { get; set; }
    public string Status { get; set; } = null!;
    public byte StatusId { get; set; }
}
