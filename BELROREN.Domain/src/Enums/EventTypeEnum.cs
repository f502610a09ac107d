/*
 * Event kinds numbered 1 to 12; no member has 0, so default(EventTypeEnum) matches no named value.
 */
namespace BELROREN.Domain.Enums
{
    public enum EventTypeEnum : byte
    {
        Created = 1,
        Updated = 2,
        Deleted = 3,
        LoggedIn = 4,
        LoggedOut = 5,
        Notified = 6,
        Activated = 7,
        Inactivated = 8,
        Approved = 9,
        Rejected = 10,
        Deregistered = 11,
        Canceled = 12
    }
}
