/*
 * Smallest user row: Id, user name and full name, the strings nullable.
 */
namespace UseCasesDTOs.User;

public class UserSimpleItem
{
    public int Id { get; set; }
    public string? Username { get; set; }
    public string? FullName { get; set; }
}
