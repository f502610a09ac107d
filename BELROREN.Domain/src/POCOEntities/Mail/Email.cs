/*
 * Stores an email and whether it was sent. Inserted defaults to local time at object creation, and
 * SentDate stays null until set.
 */
namespace BELROREN.Domain.POCOEntities.Mail;

public class Email
{
    public int Id { get; set; }
    public string? From { get; set; }
    public string? To { get; set; }
    public string? Subject { get; set; }
    public string? Body { get; set; }
    public DateTime? SentDate { get; set; }
    public bool IsSent { get; set; }
    public DateTime Inserted { get; set; } = DateTime.Now;
}
