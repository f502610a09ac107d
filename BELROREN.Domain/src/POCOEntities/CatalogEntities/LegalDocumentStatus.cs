/*
 * Catalog entry holding a Description and a separate ReportDescription.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class LegalDocumentStatus : BaseClass
    {
        public string Description { get; set; }
        public string ReportDescription { get; set; }
    }
}
