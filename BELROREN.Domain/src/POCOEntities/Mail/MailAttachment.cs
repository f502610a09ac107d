/*
 * Holds one attachment's name, raw bytes and content type.
 */
namespace BELROREN.Domain.POCOEntities.Mail;

public class MailAttachment
{
    public string FileName { get; set; }
    public byte[] FileContent { get; set; }
    public string ContentType { get; set; }
}
