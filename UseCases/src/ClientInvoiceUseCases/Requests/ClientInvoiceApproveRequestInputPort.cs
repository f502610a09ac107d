/*
 * MediatR command passing ClientInvoiceId and LoggedUserId to its handler; it returns no response.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    public record ClientInvoiceApproveRequestInputPort(int ClientInvoiceId, int LoggedUserId) : IRequest;
}
