/*
 * Notification for a change to an invoice's issued information, carrying the invoice and
 * UpdatedBy.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;

public record ClientInvoiceUpdateIssuedInfoEvent(ClientInvoiceMaster Invoice, string UpdatedBy) : INotification;
