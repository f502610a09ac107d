/*
 * MediatR request with a TelnelorUnit id and LoggedUserId; Send returns nothing.
 */
using MediatR;

namespace UseCases.TelnelorUnitUseCases.Requests;

public record TelnelorUnitDeleteInputPort(int TelnelorUnitId, int LoggedUserId) : IRequest;
