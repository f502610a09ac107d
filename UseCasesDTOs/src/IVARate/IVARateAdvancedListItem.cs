/*
 * Rate row that adds status text to the id, name and decimal value.
 */
namespace UseCasesDTOs.IVARate;
public class IVARateAdvancedListItem : IVARateSimpleListItem
{
    public string Status { get; set; } = null!;
}
