/*
 * Issuer update payload: the shared fields plus the id to change.
 */
namespace UseCasesDTOs.TelnelorIssuer;
public class TelnelorIssuerUpdateData : TelnelorIssuerCommonEditableData
{
    public int Id { get; set; }
}
