/*
 * Validates a project-deletion request: both the target project id and the authenticated user id
 * must be positive, so an unset 0 fails with its own message.
 */
using BELROREN.Domain.Enums;
using FluentValidation;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectDeleteValidator : AbstractValidator<ProjectDeleteInputPort>
{
    public ProjectDeleteValidator()
    {
        RuleFor(p => p.ProjectId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
