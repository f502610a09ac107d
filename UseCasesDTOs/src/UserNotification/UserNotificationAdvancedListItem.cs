/*
 * Notification list row extended with its message text and Read flag.
 */
namespace UseCasesDTOs.UserNotification;

public class UserNotificationAdvancedListItem : UserNotificationSimpleListItem
{
    public string? Message { get; set; }
    public bool Read { get; set; }
}
