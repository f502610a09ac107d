/*
 * Create data plus the acting user's id; Send returns no value.
 */
using MediatR;
using UseCasesDTOs.DeregisterType;

namespace UseCases.DeregisterTypeUseCases.Requests;

public record DeregisterTypeCreateInputPort(DeregisterTypeCommonEditableData CreateData, int LoggedUserId) : IRequest;
