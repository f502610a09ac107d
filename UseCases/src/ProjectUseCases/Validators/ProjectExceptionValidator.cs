/*
 * Rejects a project exception request unless both its project id and its logged user id are
 * greater than zero.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectExceptionValidator : AbstractValidator<ProjectExceptionInputPort>
{
    public ProjectExceptionValidator()
    {
        // Zero or negative ids fail, and each rule reports its own message.
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");
    }
}
