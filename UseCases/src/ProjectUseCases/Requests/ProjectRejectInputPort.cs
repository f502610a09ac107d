/*
 * MediatR request naming the project to reject and the acting user; returns nothing.
 */
using MediatR;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectRejectInputPort(int ProjectId, int LoggedUserId) : IRequest;
