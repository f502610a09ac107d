/*
 * MediatR update request with update data and LoggedUserId; it has no output port, so it yields no
 * data.
 */
using MediatR;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace UseCases.TelnelorBusinessUnitUseCases.Requests;

public record BusinessUnitUpdateInputPort(TelnelorBusinessUnitUpdateData BusinessUnit, int LoggedUserId) : IRequest;
