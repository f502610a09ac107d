/*
 * MediatR notification carrying an invoice master and the user who updated it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceCommentsEvent(ClientInvoiceMaster Invoice, string UpdatedBy) : INotification;
