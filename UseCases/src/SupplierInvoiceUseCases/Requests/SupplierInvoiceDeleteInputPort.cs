/*
 * MediatR request, with no response, to delete a supplier invoice by id for the logged user.
 */
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceDeleteInputPort(
    int SupplierInvoiceId,
    int LoggedUserId
) : IRequest;
