/*
 * Request to delete one client industry by id, naming the logged user.
 */
using MediatR;

namespace UseCases.ClientIndustryUseCases.Requests;

public record ClientIndustryDeleteInputPort(int ClientIndustryId, int LoggedUserId) : IRequest;
