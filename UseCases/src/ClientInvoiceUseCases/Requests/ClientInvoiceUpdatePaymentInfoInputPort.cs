/*
 * Request with no response value, carrying the payment-data DTO and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceUpdatePaymentInfoInputPort(ClientInvoicePaymentData PaymentData, int LoggedUserId) : IRequest;
