/*
 * Empty subclass; industry list rows have exactly the select data shape.
 */
namespace UseCasesDTOs.ClientIndustry
{
    public class ClientIndustryAdvancedListItem : ClientIndustrySelectData
    {
    }
}
