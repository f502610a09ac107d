/*
 * A login account tied to an employee, with its notification links. The Password setter runs every
 * assigned value through Utils.HashString, so the getter returns the hashed form.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System;
using System.Collections.Generic;
using BELROREN.Domain._Common.Utils;

namespace BELROREN.Domain.POCOEntities;

public class User : BaseClass
{
    private string _password;

    public string Password
    {
        get => _password;
        // The object never holds the assigned plain text, only the result of HashString.
        set => _password = Utils.HashString(value);
    }

    public string Username { get; set; }
    public DateTime? PasswordExpiryUtc { get; set; }

    public int EmployeeId { get; set; }

    public Employee? Employee { get; set; }
    public ICollection<UserNotification> Notifications { get; set; } = new HashSet<UserNotification>();
}
