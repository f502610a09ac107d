/*
 * Create payload that adds nothing to the editable currency fields.
 */
namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeCreateData : CurrencyTypeCommonEditableData
    {
    }
}
