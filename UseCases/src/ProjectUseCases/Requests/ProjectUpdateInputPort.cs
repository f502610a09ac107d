/*
 * Carries the changed project data and the acting user's id; returns nothing.
 */
using MediatR;
using UseCasesDTOs.Project;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectUpdateInputPort(ProjectUpdateData ProjectData, int LoggedUserId) : IRequest;
