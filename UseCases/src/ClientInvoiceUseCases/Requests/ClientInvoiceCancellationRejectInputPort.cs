/*
 * MediatR request holding only an invoice id and the acting user's id; returns nothing.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceCancellationRejectInputPort(int InvoiceId, int LoggedUserId) : IRequest;
