/*
 * Request to update a client industry with new data, by the logged user.
 */
using MediatR;
using UseCasesDTOs.ClientIndustry;

namespace UseCases.ClientIndustryUseCases.Requests;

public record ClientIndustryUpdateInputPort(ClientIndustryUpdateData ClientIndustry, int LoggedUserId) : IRequest;
