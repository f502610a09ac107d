/*
 * MediatR request that looks up one record by Id and sends a nullable dictionary of string-keyed,
 * nullable values back through OutputPort.
 */
using System.Collections.Generic;

using MediatR;

using UseCases._Common.Ports;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusSelectByIdInputPort(
	int Id,
	IOutputPort<IDictionary<string, object?>?> OutputPort
 ) : IRequest;
