/*
 * Issuer catalog entry with a Description and a ShortName.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class TelnelorIssuer : BaseClass
    {
        public string Description { get; set; }
        public string ShortName { get; set; }
    }
}
