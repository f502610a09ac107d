/*
 * Catalog entry that pairs a Description with a Key string.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class SatPaymentMethod : BaseClass
    {
        public string Description { get; set; }
        public string Key { get; set; }
    }
}
