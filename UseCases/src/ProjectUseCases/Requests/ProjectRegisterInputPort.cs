/*
 * MediatR request naming the project to register and the acting user; returns nothing.
 */
using MediatR;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectRegisterInputPort(int ProjectId, int LoggedUserId) : IRequest;
