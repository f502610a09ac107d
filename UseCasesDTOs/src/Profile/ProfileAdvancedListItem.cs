/*
 * Profile catalog entry with a MembersCount added for listings.
 */
namespace UseCasesDTOs.Profile;

public class ProfileAdvancedListItem : ProfileSimpleListItem
{
    public int MembersCount { get; set; }
}
