/*
 * Asks for Recognizances by project, carrying both ProjectId and a RecognizanceId; results reach
 * OutputPort, not a return value.
 */
using MediatR;
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;

namespace UseCases.RecognizanceUseCases.Requests;

public record RecognizanceByProjectSimpleListInputPort(int ProjectId, int RecognizanceId, IOutputPort<IEnumerable<Recognizance>> OutputPort) : IRequest;
