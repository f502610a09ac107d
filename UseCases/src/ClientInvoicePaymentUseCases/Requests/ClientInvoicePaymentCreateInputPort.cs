/*
 * MediatR request to create a client invoice payment from the given create data, carrying
 * LoggedUserId alongside; it yields no response value.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases.ClientInvoicePaymentUseCases.Requests;
using UseCasesDTOs.ClientInvoicePaymentDtos;

namespace UseCases.ClientInvoicePaymentUseCases.Requests
{
    public record ClientInvoicePaymentCreateInputPort(ClientInvoicePaymentCreateData Model, int LoggedUserId) : IRequest;
}
