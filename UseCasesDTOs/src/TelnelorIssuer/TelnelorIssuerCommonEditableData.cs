/*
 * Shared issuer fields: the description and a short name.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.TelnelorIssuer;

public class TelnelorIssuerCommonEditableData
{
    public string Description { get; set; } = null!;
    public string ShortName { get; set; } = null!;
}
