/*
 * Same fields as ClientInvoiceApproveInvoiceEvent, but a distinct record type, so their handlers
 * don't overlap.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;

public record ClientInvoiceApproveRequestEvent(ClientInvoiceMaster ClientInvoice, string ApprovedBy) : INotification;
