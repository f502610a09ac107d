/*
 * Currency list row with description, short form, a USD rate defaulting to 1, and last update and
 * action as preformatted strings.
 */
namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeAdvancedListItem
    {
        public int Id { get; set; }
        public string? Description { get; set; }
        public string? ShortDescription { get; set; }
        public decimal UsdExchange { get; set; } = 1;
        public string? LastUpdate { get; set; }
        public string? Action { get; set; }
    }
}
