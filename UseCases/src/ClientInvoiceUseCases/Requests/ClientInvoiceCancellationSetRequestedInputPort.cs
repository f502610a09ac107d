/*
 * MediatR request carrying cancellation data plus the acting user's id; it yields no response
 * value.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceCancellationSetRequestedInputPort(ClientInvoiceCancellationSetRequestedData CancelData, int LoggedUserId) : IRequest;
