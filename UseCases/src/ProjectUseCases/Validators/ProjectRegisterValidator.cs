/*
 * Rejects a project registration request unless its project id and logged user id are both greater
 * than zero.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectRegisterValidator : AbstractValidator<ProjectRegisterInputPort>
{
    public ProjectRegisterValidator()
    {
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        // A user id of 0 fails even when the project id passes.
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario");
    }
}
