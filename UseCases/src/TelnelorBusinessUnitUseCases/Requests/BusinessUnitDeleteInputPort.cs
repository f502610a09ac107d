/*
 * MediatR delete request carrying only the target id and LoggedUserId, with no output port.
 */
using MediatR;

namespace UseCases.TelnelorBusinessUnitUseCases.Requests;

public record BusinessUnitDeleteInputPort(int BusinessUnitId, int LoggedUserId) : IRequest;
