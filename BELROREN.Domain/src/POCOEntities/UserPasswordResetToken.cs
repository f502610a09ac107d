/*
 * A reset token string issued for a user and valid until Expiry.
 */
using System;

namespace BELROREN.Domain.POCOEntities;

public class UserPasswordResetToken
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public string Token { get; set; }
    public DateTime Expiry { get; set; }
}
