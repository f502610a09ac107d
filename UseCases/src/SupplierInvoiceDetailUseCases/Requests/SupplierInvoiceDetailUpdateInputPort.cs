/*
 * Carries the changed supplier invoice detail data and the acting user's id; returns nothing.
 */
using MediatR;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace UseCases.SupplierInvoiceDetailUseCases.Requests;

public record SupplierInvoiceDetailUpdateInputPort(SupplierInvoiceDetailUpdateData UpdateData, int LoggedUserId) : IRequest;
