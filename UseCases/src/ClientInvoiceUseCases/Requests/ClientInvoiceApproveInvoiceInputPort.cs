/*
 * MediatR command approving invoice InvoiceId for LoggedUserId; it returns no result.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    public record ClientInvoiceApproveInvoiceInputPort(int InvoiceId, int LoggedUserId) : IRequest;
}
