/*
 * Region catalog entry where ShortDescription may be null but Description is not.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class Region : BaseClass
    {
        public string Description { get; set; }
        public string? ShortDescription { get; set; }
    }
}
