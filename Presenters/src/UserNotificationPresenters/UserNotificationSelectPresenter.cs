/*
 * Builds the detail view of one user's notification. It pulls title, message and time from the
 * linked Notification and adds this user's Read flag and DateTimeRead.
 */
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.UserNotification;

namespace Presenters.UserNotificationPresenters;

public class UserNotificationSelectPresenter : IOutputPort<UserNotification>, IPresenter<UserNotification, UserNotificationSelect>
{
    public UserNotificationSelect Content { get; private set; } = null!;

    public void Handle(UserNotification response)
    {
        // Notification must be non-null. DateTimeRead is copied as is, with no check against Read.
        Content = new UserNotificationSelect
        {
            Id = response.NotificationId,
            Title = response.Notification.Title,
            Message = response.Notification.Message,
            DateTime = response.Notification.DateTime,
            Read = response.Read,
            DateTimeRead = response.DateTimeRead
        };
    }
}
