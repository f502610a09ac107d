/*
 * Holds the sender identity, credentials, and SMTP host and port used for outgoing mail.
 */
namespace Domain.Services.Email;

public class EmailSettings
{
    public string Mail { get; set; }
    public string DisplayName { get; set; }
    public string Password { get; set; }
    public string Host { get; set; }
    public int Port { get; set; }
}
