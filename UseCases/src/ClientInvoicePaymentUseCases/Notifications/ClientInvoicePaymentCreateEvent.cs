/*
 * MediatR notification carrying a client invoice payment, a payment-complement-sent flag and the
 * CreatedBy string.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoicePaymentUseCases.Notifications;

public record ClientInvoicePaymentCreateEvent(
	ClientInvoicePayment Payment, 
	bool PaymentComplementSent,
	string CreatedBy
	) : INotification;
