/*
 * MediatR request, with no response, to set a supplier invoice, by id, as pending for the logged
 * user.
 */
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceSetPendingInputPort(
    int SupplierInvoiceId,
    int LoggedUserId
) : IRequest;
