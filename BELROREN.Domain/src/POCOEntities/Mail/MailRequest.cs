/*
 * Carries the recipients, subject, body and attachments needed to send one mail.
 */
namespace BELROREN.Domain.POCOEntities.Mail;

public class MailRequest
{
    public ICollection<string> ToEmails { get; set; }
    public string Subject { get; set; }
    public string Body { get; set; }
    public ICollection<MailAttachment> Attachments { get; set; }
}
