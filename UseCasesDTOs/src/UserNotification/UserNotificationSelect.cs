/*
 * Read shape of one notification: the advanced row plus DateTimeRead, a non-nullable DateTime.
 */
namespace UseCasesDTOs.UserNotification;

public class UserNotificationSelect : UserNotificationAdvancedListItem
{
    public DateTime DateTimeRead { get; set; }
}
