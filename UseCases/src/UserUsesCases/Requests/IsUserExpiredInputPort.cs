/*
 * MediatR request with a user id whose Send result is a bool.
 */
using MediatR;

namespace UseCases.UserUsesCases.Requests;

public record IsUserExpiredInputPort(int Id) : IRequest<bool>;
