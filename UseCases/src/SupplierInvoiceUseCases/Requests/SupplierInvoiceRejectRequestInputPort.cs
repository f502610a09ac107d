/*
 * MediatR request, with no response, naming a supplier invoice by id and the logged user for a
 * reject-request action.
 */
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceRejectRequestInputPort(
    int SupplierInvoiceId,
    int LoggedUserId
) : IRequest;
