/*
 * Carries the data for a new supplier invoice detail and the acting user's id; returns nothing.
 */
using MediatR;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace UseCases.SupplierInvoiceDetailUseCases.Requests;

public record SupplierInvoiceDetailCreateInputPort(SupplierInvoiceDetailCreateData CreateData, int LoggedUserId) : IRequest;
