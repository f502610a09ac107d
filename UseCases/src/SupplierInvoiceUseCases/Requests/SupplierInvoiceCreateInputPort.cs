/*
 * MediatR request to create a supplier invoice from SupplierInvoiceCreateData for a logged user;
 * IRequest has no response, so the result can go through OutputPort.
 */
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierInvoice;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceCreateInputPort(
    SupplierInvoiceCreateData CreateData,
    int LoggedUserId,
    IOutputPort<SupplierInvoice> OutputPort
) : IRequest;
