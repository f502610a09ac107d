/*
 * UpdateData travels beside the acting user's id; Send returns no value.
 */
using MediatR;
using UseCasesDTOs.DeregisterType;

namespace UseCases.DeregisterTypeUseCases.Requests;

public record DeregisterTypeUpdateInputPort(DeregisterTypeUpdateData UpdateData, int LoggedUserId) : IRequest;
