/*
 * MediatR notification carrying a client invoice payment and the DeletedBy string.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoicePaymentUseCases.Notifications;

public record ClientInvoicePaymentDeleteEvent(
	ClientInvoicePayment Payment, 
	string DeletedBy
	) : INotification;
