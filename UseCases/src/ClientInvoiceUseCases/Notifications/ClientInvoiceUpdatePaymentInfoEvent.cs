/*
 * Payment-info update notification: the invoice, an UploadFiles flag and the UpdatedBy string.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;

public record ClientInvoiceUpdatePaymentInfoEvent(ClientInvoiceMaster Invoice, bool UploadFiles, string UpdatedBy) : INotification;
