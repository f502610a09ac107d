/*
 * MediatR command that carries client invoice payment update data with a user id.
 */
using MediatR;
using UseCasesDTOs.ClientInvoicePaymentDtos;

namespace UseCases.ClientInvoicePaymentUseCases.Requests;

/// <summary>
/// Non-generic IRequest, so its handler returns no response value.
/// </summary>
public record ClientInvoicePaymentUpdateInputPort(ClientInvoicePaymentUpdateData Model, int LoggedUserId) : IRequest;
