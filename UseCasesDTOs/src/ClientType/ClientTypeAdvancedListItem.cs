/*
 * Empty subclass; client type list rows share the select data shape.
 */
namespace UseCasesDTOs.ClientType
{
    public class ClientTypeAdvancedListItem : ClientTypeSelectData
    {
    }
}
