/*
 * Supplier category catalog entry with a Description and an Abbrev.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class SupplierCategory : BaseClass
    {
        public string Description { get; set; }
        public string Abbrev { get; set; }
    }
}
