/*
 * Has the same fields and defaults as CurrencyType, plus an Action string.
 * Recognizance.SetExchange takes a list of these to set its exchange values.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class CurrencyTypeHistory : BaseClass
    {
        public string Description { get; set; }
        public string ShortDescription { get; set; }
        public decimal UsdExchange { get; set; } = 1;
        public decimal MxnToUsdExchange { get; set; }
        public DateTime LastUpdate { get; set; } = DateTime.Now;
        public string Action { get; set; }
    }
}
