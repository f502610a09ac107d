/*
 * Create payload for a user account: credentials and the employee id it refers to.
 */
namespace UseCasesDTOs.User;

public class UserCreateData
{
    public string? Username { get; set; }
    public string? Password { get; set; }
    public int EmployeeId { get; set; }
}
