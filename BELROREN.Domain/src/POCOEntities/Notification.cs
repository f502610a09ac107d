/*
 * A titled message with a timestamp, linked to its recipients through the UserNotification rows in
 * Users.
 */
using System;
using System.Collections.Generic;

namespace BELROREN.Domain.POCOEntities;

public class Notification
{
    public long Id { get; set; }
    public string Title { get; set; }
    public string Message { get; set; }
    public DateTime DateTime { get; set; } = DateTime.Now;
    /// <summary>
    /// Starts empty, so recipients can be added without a null check.
    /// </summary>
    public ICollection<UserNotification> Users { get; set; } = new HashSet<UserNotification>();
}
