/*
 * MediatR request carrying the common editable unit fields and LoggedUserId; no output port.
 */
using UseCasesDTOs.TelnelorUnit;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.Requests;

public record TelnelorUnitCreateInputPort(TelnelorUnitCommonEditableData TelnelorUnit, int LoggedUserId) : IRequest;
