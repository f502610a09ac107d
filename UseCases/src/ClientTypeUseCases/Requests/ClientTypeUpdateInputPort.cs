/*
 * Request with no response value, carrying ClientType update data and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ClientType;

namespace UseCases.ClientTypeUseCases.Requests;

public record ClientTypeUpdateInputPort(ClientTypeUpdateData ClientType, int LoggedUserId) : IRequest;
