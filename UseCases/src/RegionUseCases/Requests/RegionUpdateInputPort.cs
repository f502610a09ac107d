/*
 * MediatR request without a response, carrying RegionUpdateData and LoggedUserId but no output
 * port.
 */
using MediatR;
using UseCasesDTOs.Region;

namespace UseCases.RegionUseCases.Requests;

public record RegionUpdateInputPort(RegionUpdateData Region, int LoggedUserId) : IRequest;
