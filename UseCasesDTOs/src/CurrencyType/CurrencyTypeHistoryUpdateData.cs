/*
 * History update payload: the history fields plus the entry Id.
 */
namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeHistoryUpdateData : CurrencyTypeHistoryCreateData
    {
        public int Id { get; set; }
    }
}
