/*
 * MediatR request carrying an invoice id and the output port that is meant to receive a list of
 * recognizance cancellations.
 */
using CwDomain = BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Requests;

public record RecognizanceCancellationByInvoiceListInputPort(
    int InvoiceId,
    IOutputPort<IEnumerable<CwDomain.RecognizanceCancellation>> OutputPort
    ) : IRequest; 
