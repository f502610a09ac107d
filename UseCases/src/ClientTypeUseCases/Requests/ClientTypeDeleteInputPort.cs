/*
 * Request with no response value, carrying a ClientType id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientTypeUseCases.Requests;

public record ClientTypeDeleteInputPort(int ClientTypeId, int LoggedUserId) : IRequest;
