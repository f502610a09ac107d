/*
 * Client document catalog entry with a Description and a Required flag.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class ClientDocumentType : BaseClass
    {
        public string Description { get; set; }
        public bool Required { get; set; }
    }
}
