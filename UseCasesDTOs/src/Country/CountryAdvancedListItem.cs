/*
 * Empty subclass; country list rows reuse the select data shape.
 */
namespace UseCasesDTOs.Country
{
    public class CountryAdvancedListItem : CountrySelectData
    {
    }
}
