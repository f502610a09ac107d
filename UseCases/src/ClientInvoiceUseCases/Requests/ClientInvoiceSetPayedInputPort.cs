/*
 * Request with no response value, carrying an invoice id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceSetPayedInputPort(int InvoiceId, int LoggedUserId) : IRequest;
