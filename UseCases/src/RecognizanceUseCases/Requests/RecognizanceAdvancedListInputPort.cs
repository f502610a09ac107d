/*
 * MediatR request carrying the logged user's id; it returns no value, so Recognizance results go
 * through OutputPort.
 */
using MediatR;
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceUseCases.Requests;

public record RecognizanceAdvancedListInputPort(int LoggedUserId, IOutputPort<IEnumerable<Recognizance>> OutputPort) : IRequest;
