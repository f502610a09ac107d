/*
 * Read shape of one user: the advanced row fields plus EmployeeId.
 */
namespace UseCasesDTOs.User;

public class UserSelect : UserAdvancedItem
{
    public int EmployeeId { get; set; }
}
