/*
 * MediatR request pairing TelnelorUnitUpdateData with LoggedUserId, with no output port.
 */
using UseCasesDTOs.TelnelorUnit;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.Requests;

public record TelnelorUnitUpdateInputPort(TelnelorUnitUpdateData TelnelorUnit, int LoggedUserId) : IRequest;
