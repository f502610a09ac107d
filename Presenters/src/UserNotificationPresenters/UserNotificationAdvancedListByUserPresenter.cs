/*
 * Lists one user's notifications with title, time, message and read flag. Each item is built from
 * the per-user record joined to its Notification, kept in input order.
 */
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.UserNotification;

namespace Presenters.UserNotificationPresenters;

public class UserNotificationAdvancedListByUserPresenter : IOutputPort<IEnumerable<UserNotification>>, IPresenter<IEnumerable<UserNotification>, List<UserNotificationAdvancedListItem>>
{
    public List<UserNotificationAdvancedListItem> Content { get; private set; } = null!;

    public void Handle(IEnumerable<UserNotification> response)
    {
        // Id is the shared NotificationId, not a key of the per-user record. Notification must be
        // loaded, or reading Title throws.
        Content = response.Select(un => new UserNotificationAdvancedListItem
        {
            Id = un.NotificationId,
            Title = un.Notification.Title,
            DateTime = un.Notification.DateTime,
            Message = un.Notification.Message,
            Read = un.Read
        }).ToList();
    }
}
