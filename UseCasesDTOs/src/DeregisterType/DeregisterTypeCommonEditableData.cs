/*
 * Holds the description field that the deregister type select and update models share.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.DeregisterType;

public class DeregisterTypeCommonEditableData
{
    public string Description { get; set; } = null!;
}
