/*
 * A response-less MediatR request carrying an invoice id, comment text and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceCommentsInputPort(int InvoiceId, string Comments, int LoggedUserId) : IRequest;
