/*
 * MediatR request, with no response, to set a supplier invoice, by id, as request-approved for the
 * logged user.
 */
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceSetRequestApprovedInputPort(
    int SupplierInvoiceId,
    int LoggedUserId
) : IRequest;
