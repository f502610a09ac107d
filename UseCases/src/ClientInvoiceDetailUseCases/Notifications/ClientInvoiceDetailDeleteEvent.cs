/*
 * MediatR notification carrying a deleted client invoice line and who deleted it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceDetailUseCases.Notifications;

public record ClientInvoiceDetailDeleteEvent(ClientInvoiceDetail ClientInvoiceDetail, string DeletedBy) : INotification;
