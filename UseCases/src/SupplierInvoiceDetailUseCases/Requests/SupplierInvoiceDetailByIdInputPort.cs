/*
 * Asks for one supplier invoice detail by id; the detail reaches the caller through OutputPort.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierInvoiceDetailUseCases.Requests;

public record SupplierInvoiceDetailByIdInputPort(int SupplierInvoiceDetailId, IOutputPort<SupplierInvoiceDetail> OutputPort) : IRequest;
