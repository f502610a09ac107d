/*
 * Rejects a select-project-by-id request unless the project id and the authenticated user id are
 * both positive, and each failure carries its own message.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectSelectByIdValidator : AbstractValidator<ProjectSelectByIdInputPort>
{
    public ProjectSelectByIdValidator()
    {
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
