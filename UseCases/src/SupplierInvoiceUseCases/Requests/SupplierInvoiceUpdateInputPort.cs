/*
 * MediatR request, with no response, carrying SupplierInvoiceUpdateData and the logged user id,
 * with no output port for a result.
 */
using MediatR;
using UseCasesDTOs.SupplierInvoice;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceUpdateInputPort(
    SupplierInvoiceUpdateData UpdateData,
    int LoggedUserId
) : IRequest;
