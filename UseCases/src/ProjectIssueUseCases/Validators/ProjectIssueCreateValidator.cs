/*
 * Validates a project-issue creation request and collects a failure for each broken rule: the
 * description must be non-empty, and both the project id and the logged-in user id must exceed
 * zero.
 */
using FluentValidation;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.Validators
{
    public class ProjectIssueCreateValidator : AbstractValidator<ProjectIssueCreateInputPort>
    {
        public ProjectIssueCreateValidator()
        {
            // NotEmpty also rejects text made only of whitespace.
            RuleFor(p => p.ProjectIssue.Description).NotNull().NotEmpty().WithMessage("Debe especificar la descripción de la observación");
            RuleFor(p => p.ProjectId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
            RuleFor(p => p.LoggedUserId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
