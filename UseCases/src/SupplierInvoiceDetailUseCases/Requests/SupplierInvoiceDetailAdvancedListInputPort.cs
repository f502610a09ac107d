/*
 * Asks for the details of one supplier invoice, chosen by SupplierInvoiceId and returned as a list
 * through OutputPort.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierInvoiceDetailUseCases.Requests;

public record SupplierInvoiceDetailAdvancedListInputPort(int SupplierInvoiceId, IOutputPort<IEnumerable<SupplierInvoiceDetail>> OutputPort) : IRequest;
