/*
 * Produces a lighter list of a user's notifications with only id, title and time, in input order.
 */
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.UserNotification;

namespace Presenters.UserNotificationPresenters;

public class UserNotificationSimpleListByUserPresenter : IOutputPort<IEnumerable<UserNotification>>, IPresenter<IEnumerable<UserNotification>, List<UserNotificationSimpleListItem>>
{
    public List<UserNotificationSimpleListItem> Content { get; private set; } = null!;

    public void Handle(IEnumerable<UserNotification> response)
    {
        // Id is NotificationId, and Notification must be loaded for every element, or Title
        // throws.
        Content = response.Select(un => new UserNotificationSimpleListItem
        {
            Id = un.NotificationId,
            Title = un.Notification.Title,
            DateTime = un.Notification.DateTime
        }).ToList();
    }
}
