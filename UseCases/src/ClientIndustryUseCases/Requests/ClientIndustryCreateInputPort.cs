/*
 * Request to create a client industry from its data, by the logged user.
 */
using MediatR;
using UseCasesDTOs.ClientIndustry;

namespace UseCases.ClientIndustryUseCases.Requests;

public record ClientIndustryCreateInputPort(ClientIndustryCommonData ClientIndustry, int LoggedUserId) : IRequest;
