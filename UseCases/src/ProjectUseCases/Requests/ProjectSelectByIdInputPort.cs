/*
 * Asks for one project by id; the result comes back through OutputPort as a string-keyed
 * dictionary.
 */
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectSelectByIdInputPort(int ProjectId, int LoggedUserId, IOutputPort<IDictionary<string, object>> OutputPort) : IRequest;
