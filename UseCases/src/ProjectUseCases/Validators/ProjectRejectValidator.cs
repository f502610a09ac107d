/*
 * Rejects a project rejection request unless both the project id and the logged user id are
 * greater than zero.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectRejectValidator : AbstractValidator<ProjectRejectInputPort>
{
    public ProjectRejectValidator()
    {
        // Negative ids fail as well as zero.
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");
    }
}
