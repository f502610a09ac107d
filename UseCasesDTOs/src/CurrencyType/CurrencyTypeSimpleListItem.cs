/*
 * Currency catalogue entry extending GenericCatalog with a short form and USD rate.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeSimpleListItem : GenericCatalog
    {
        public string? ShortDescription { get; set; }
        public decimal UsdExchangeRate { get; set; }
    }
}
