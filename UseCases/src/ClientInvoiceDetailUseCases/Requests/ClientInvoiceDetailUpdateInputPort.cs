/*
 * Update request pairing the detail DTO with the acting user's id; it has no output port.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceDetail;

namespace UseCases.ClientInvoiceDetailUseCases.Requests;

public record ClientInvoiceDetailUpdateInputPort(ClientInvoiceDetailUpdateData Detail, int LoggedUserId) : IRequest;
