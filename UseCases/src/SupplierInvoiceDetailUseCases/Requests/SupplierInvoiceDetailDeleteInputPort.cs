/*
 * Names the supplier invoice detail to delete and the acting user; returns nothing.
 */
using MediatR;

namespace UseCases.SupplierInvoiceDetailUseCases.Requests;

public record SupplierInvoiceDetailDeleteInputPort(int SupplierInvoiceDetailId, int LoggedUserId) : IRequest;
