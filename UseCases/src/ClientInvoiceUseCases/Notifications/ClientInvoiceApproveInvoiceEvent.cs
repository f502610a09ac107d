/*
 * MediatR notification carrying a ClientInvoiceMaster and its ApprovedBy string to registered
 * handlers.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;

public record ClientInvoiceApproveInvoiceEvent(ClientInvoiceMaster Invoice, string ApprovedBy) : INotification;
