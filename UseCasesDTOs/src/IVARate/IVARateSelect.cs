/*
 * Read model for one rate, with no members beyond the advanced list row.
 */
namespace UseCasesDTOs.IVARate;
public class IVARateSelect : IVARateAdvancedListItem
{
}
