/*
 * MediatR request naming one recognizance cancellation by an invoice id and a recognizance id,
 * with an output port for the single result.
 */
using CwDomain = BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Requests;

public record RecognizanceCancellationByIdInputPort(
    int InvoiceId,
    int RecognizanceId,
    IOutputPort<CwDomain.RecognizanceCancellation> OutputPort
    ) : IRequest;
