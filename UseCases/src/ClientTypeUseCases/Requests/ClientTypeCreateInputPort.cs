/*
 * Request with no response value, carrying ClientType common data and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ClientType;

namespace UseCases.ClientTypeUseCases.Requests;

public record ClientTypeCreateInputPort(ClientTypeCommonData ClientType, int LoggedUserId) : IRequest;
