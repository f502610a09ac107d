/*
 * List row for an issuer, adding no members to its select data.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.TelnelorIssuer;

public class TelnelorIssuerAdvancedListItem : TelnelorIssuerSelectData
{
}
