/*
 * MediatR request for one supplier invoice by id; IRequest has no response, so the handler can
 * hand the SupplierInvoice back through OutputPort.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceByIdInputPort(
    int SupplierInvoiceId,
    int LoggedUserId,
    IOutputPort<SupplierInvoice> OutputPort
) : IRequest;
