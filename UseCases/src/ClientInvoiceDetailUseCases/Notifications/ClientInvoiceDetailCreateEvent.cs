/*
 * MediatR notification carrying a created client invoice line and who created it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceDetailUseCases.Notifications;

public record ClientInvoiceDetailCreateEvent(ClientInvoiceDetail ClientInvoiceDetail, string CreatedBy) : INotification;
