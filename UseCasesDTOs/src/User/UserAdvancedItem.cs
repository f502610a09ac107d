/*
 * User list row extended with a nullable profile name and status text.
 */
namespace UseCasesDTOs.User;

public class UserAdvancedItem : UserSimpleItem
{
    public string? ProfileName { get; set; }
    public string? Status { get; set; }
}
