/*
 * MediatR request to delete by ClientInvoiceId, carrying LoggedUserId; returns no value.
 */
using MediatR;

namespace UseCases.ClientInvoicePaymentUseCases.Requests
{
    public record ClientInvoicePaymentDeleteInputPort(int ClientInvoiceId, int LoggedUserId) : IRequest;
}
