/*
 * MediatR request without a response, carrying only the RegionId and LoggedUserId integers.
 */
using MediatR;

namespace UseCases.RegionUseCases.Requests;

public record RegionDeleteInputPort(int RegionId, int LoggedUserId) : IRequest;
