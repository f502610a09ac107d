/*
 * Unit catalog entry holding three names: commercial, short and simple-view.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class TelnelorUnit : BaseClass
    {
        public string CommercialName { get; set; }
        public string ShortName { get; set; }
        public string SimpleViewName { get; set; }
    }
}
