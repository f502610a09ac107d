/*
 * Single-record view that has exactly the advanced list item's properties and adds none.
 */
namespace UseCasesDTOs.Profile;

public class ProfileSelect : ProfileAdvancedListItem
{
}
