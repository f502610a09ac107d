/*
 * Link row between a User and a Notification, recording whether and when that user read it.
 */
using System;

namespace BELROREN.Domain.POCOEntities;

public class UserNotification
{       
    public int UserId { get; set; }
    public User User { get; set; }
        
    public long NotificationId { get; set; }
    public Notification Notification { get; set; }

    public bool Read { get; set; }

    /// <summary>
    /// Non-nullable, so an unread row holds DateTime's default value.
    /// </summary>
    public DateTime DateTimeRead { get; set; }
}
