/*
 * Contract for sending one mail item and reporting success as a boolean.
 */
using BELROREN.Domain.POCOEntities.Mail;

namespace Domain.Services.Interfaces;

public interface IEmailEngine
{
    Task<bool> SendEmailAsync(BELROREN.Domain.POCOEntities.Mail.Email email);
}
