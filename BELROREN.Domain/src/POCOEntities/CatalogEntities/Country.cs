/*
 * Country catalog entry that pairs a Description with an Abbrev.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class Country : BaseClass
    {
        public string Description { get; set; }
        public string Abbrev { get; set; }
    }
}
