using System;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for marking a ClientInvoice as sent to client
    /// </summary>
    /// <param name="InvoiceId">ID of the ClientInvoice to mark as sent</param>
    /// <param name="SentToClientDate">Date when the invoice was sent to client</param>
    /// <param name="LoggedUserId">ID of the logged user performing the action</param>
    public record ClientInvoiceSentToClientInputPort(
        int InvoiceId,
        DateTime SentToClientDate,
        int LoggedUserId
    ) : IRequest;
}
