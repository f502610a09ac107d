/*
 * Validates a project-issue deletion request: both the issue id and the authenticated user id must
 * be present and greater than zero.
 */
using FluentValidation;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.Validators
{
    public class ProjectIssueDeleteValidator : AbstractValidator<ProjectIssueDeleteInputPort>
    {
        public ProjectIssueDeleteValidator()
        {
            // Each RuleFor is evaluated on its own, so both ids can be reported in one pass.
            RuleFor(p => p.ProjectIssueId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador de la observación del proyecto");
            RuleFor(p => p.LoggedUserId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
