/*
 * Asks for a list of supplier invoices for the acting user, identified by LoggedUserId; the list
 * is delivered through OutputPort.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

namespace UseCases.SupplierInvoiceUseCases.Requests;

public record SupplierInvoiceAdvancedListInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<SupplierInvoice>> OutputPort
) : IRequest;
