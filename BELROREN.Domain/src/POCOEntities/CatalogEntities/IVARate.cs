/*
 * Catalog entry that pairs a RateName with a decimal RateValue.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class IVARate : BaseClass
    {
        public string RateName { get; set; }
        public decimal RateValue { get; set; }
    }
}
