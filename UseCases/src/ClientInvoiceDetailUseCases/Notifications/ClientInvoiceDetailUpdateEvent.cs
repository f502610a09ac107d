/*
 * MediatR notification carrying an updated client invoice line and who updated it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceDetailUseCases.Notifications;

public record ClientInvoiceDetailUpdateEvent(ClientInvoiceDetail ClientInvoiceDetail, string UpdatedBy) : INotification;
