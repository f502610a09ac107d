/*
 * Catalog entry inheriting BaseClass that adds only a Description.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class ComputerSupplier : BaseClass
    {
        public string Description { get; set; }
    }
}
