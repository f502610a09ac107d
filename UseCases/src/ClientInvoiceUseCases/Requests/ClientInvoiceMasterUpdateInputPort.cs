/*
 * A response-less MediatR request pairing the update data with the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceMasterUpdateInputPort(ClientInvoiceMasterUpdateData ClientInvoice, int LoggedUserId) : IRequest;
