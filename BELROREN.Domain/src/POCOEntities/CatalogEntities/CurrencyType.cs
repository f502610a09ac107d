/*
 * Currency catalog entry with exchange factors. When nothing is assigned, UsdExchange defaults to
 * 1 and LastUpdate takes the local time at construction.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class CurrencyType : BaseClass
    {
        public string Description { get; set; }
        public string ShortDescription { get; set; }
        public decimal UsdExchange { get; set; } = 1;
        public decimal MxnToUsdExchange { get; set; }
        public DateTime LastUpdate { get; set; } = DateTime.Now;
    }
}
