/*
 * MediatR request for one year's forecast; its handler pushes a string-keyed dictionary to
 * OutputPort instead of returning it.
 */
using MediatR;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ForecastInputPort(int Year, int LoggedUserId, IOutputPort<IDictionary<string, object>> OutputPort)
    : IRequest;
