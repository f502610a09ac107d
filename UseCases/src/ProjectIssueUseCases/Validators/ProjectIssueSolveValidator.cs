/*
 * Validates a request to mark a project issue solved, requiring the issue id and the authenticated
 * user id to be present and above zero.
 */
using FluentValidation;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.Validators
{
    public class ProjectIssueSolveValidator : AbstractValidator<ProjectIssueSolveInputPort>
    {
        public ProjectIssueSolveValidator()
        {
            // The custom message replaces only GreaterThan's default text.
            RuleFor(p => p.ProjectIssueId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador de la observación de revisión de proyecto");
            RuleFor(p => p.LoggedUserId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
