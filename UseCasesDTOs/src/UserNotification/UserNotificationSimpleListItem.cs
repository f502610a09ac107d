/*
 * Base notification row: a long Id, a title and a timestamp.
 */
namespace UseCasesDTOs.UserNotification;

public class UserNotificationSimpleListItem
{
    public long Id { get; set; }
    public string? Title { get; set; }
    public DateTime DateTime { get; set; }
}
