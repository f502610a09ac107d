/*
 * Country catalogue entry extending the shared GenericCatalog with an abbreviation.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Country
{
    public class CountrySimpleListItem : GenericCatalog
    {
        public string? Abbrev { get; set; }
    }
}
