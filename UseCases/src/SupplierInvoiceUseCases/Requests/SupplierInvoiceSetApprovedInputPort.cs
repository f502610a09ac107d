/*
 * MediatR request, with no response, to set a supplier invoice, by id, as approved for the logged
 * user.
 */
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceSetApprovedInputPort(
    int SupplierInvoiceId,
    int LoggedUserId
) : IRequest;
