/*
 * MediatR request without a response, carrying RegionCommonData and LoggedUserId but no output
 * port.
 */
using MediatR;
using UseCasesDTOs.Region;

namespace UseCases.RegionUseCases.Requests;

public record RegionCreateInputPort(RegionCommonData Region, int LoggedUserId) : IRequest;
