/*
 * Update payload: editable currency fields plus the row Id.
 */
namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeUpdateData : CurrencyTypeCommonEditableData
    {
        public int Id { get; set; }
    }
}
