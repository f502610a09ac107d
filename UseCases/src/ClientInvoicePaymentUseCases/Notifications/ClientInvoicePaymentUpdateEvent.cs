/*
 * MediatR notification carrying a client invoice payment, a payment-complement-sent flag and the
 * UpdatedBy string.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoicePaymentUseCases.Notifications;

public record ClientInvoicePaymentUpdateEvent(
	ClientInvoicePayment Payment, 
	bool PaymentComplementSent,
	string UpdatedBy
	) : INotification;
