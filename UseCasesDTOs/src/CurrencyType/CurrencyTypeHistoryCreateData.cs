/*
 * New rate-history entry: currency id, update time and a USD rate defaulting to 1.
 */
namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeHistoryCreateData
    {
        public int CurrencyTypeId { get; set; }
        public DateTime LastUpdated { get; set; }
        public decimal UsdExchange { get; set; } = 1;
    }
}
