/*
 * Sends one HTML message from the configured sender account over SMTP, delivering a separate copy
 * to each address in a semicolon-separated recipient list. Settings are read once from options in
 * the constructor and reused for every send. The result is false when no recipient parses or any
 * send fails, and true only after every parsed recipient has been sent to.
 */
using BELROREN.Domain.POCOEntities.Mail;
using Domain.Services.Email;
using Domain.Services.Interfaces;
using MailKit.Net.Smtp;
using Microsoft.Extensions.Options;
using MimeKit;

namespace Domain.Services;

public class EmailEngine : IEmailEngine
{
    private readonly EmailSettings _emailSettings;
    public EmailEngine(IOptions<EmailSettings> emailSettings)
    {
        _emailSettings = emailSettings.Value;
    }

    /// <summary>
    /// Connection and authentication errors are not caught here and reach the caller; only
    /// per-recipient send errors are turned into false.
    /// </summary>
    public async Task<bool> SendEmailAsync(BELROREN.Domain.POCOEntities.Mail.Email email)
    {
        var message = new MimeMessage();

        // 🔥 Remitente (Solo configurado en appsettings)
        message.From.Add(new MailboxAddress(_emailSettings.DisplayName, _emailSettings.Mail));
        message.Sender = new MailboxAddress(_emailSettings.DisplayName, _emailSettings.Mail);

        var recipients = new List<InternetAddress>();

        // 🔍 Parse de múltiples correos separados por ";"
        foreach (var recipient in email.To.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            try
            {
                recipients.Add(MailboxAddress.Parse(recipient));
            }
            catch
            {
                // Ignorar correos inválidos
            }
        }

        if (!recipients.Any())
            return false;

        // ✉️ Configuración del correo
        message.Subject = email.Subject;
        var bodyBuilder = new BodyBuilder { HtmlBody = email.Body };
        message.Body = bodyBuilder.ToMessageBody();

        using var smtp = new SmtpClient();

        try
        {
            // 🔧 Configuración del cliente SMTP
            await smtp.ConnectAsync(_emailSettings.Host, _emailSettings.Port, true);
            await smtp.AuthenticateAsync(_emailSettings.Mail, _emailSettings.Password);

            // 📨 Enviar a cada destinatario por separado
            foreach (var recipient in recipients)
            {
                try
                {
                    // The same message object is reused, so To is reset before each send and each
                    // copy names a single recipient.
                    message.To.Clear();
                    message.To.Add(recipient);
                    await smtp.SendAsync(message);
                }
                catch (Exception ex)
                {
                    // Recipients earlier in the list have already been sent their copy by this
                    // point, and later ones are skipped.
                    return false;
                }
            }

            return true; // ✅ Se envió a todos los destinatarios
        }
        finally
        {
            await smtp.DisconnectAsync(true);
        }
    }
}
