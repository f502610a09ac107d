/*
 * Request with no response value, carrying the issued-data DTO and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceUpdateIssuedInfoInputPort(ClientInvoiceMasterIssuedData IssuedData, int LoggedUserId) : IRequest;
