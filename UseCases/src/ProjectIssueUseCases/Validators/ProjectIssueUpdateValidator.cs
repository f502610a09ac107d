/*
 * Validates a project-issue update request: the nested issue's id must exceed zero, its
 * description must be non-empty, and the logged-in user id must exceed zero.
 */
using FluentValidation;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.Validators
{
    public class ProjectIssueUpdateValidator : AbstractValidator<ProjectIssueUpdateInputPort>
    {
        public ProjectIssueUpdateValidator()
        {
            // The id is read from the nested issue, not from a separate request field as in the
            // delete and solve validators.
            RuleFor(p => p.ProjectIssue.Id).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador de la observación del proyecto");
            RuleFor(p => p.ProjectIssue.Description).NotNull().NotEmpty().WithMessage("Debe especificar la descripción de la observación del proyecto");
            RuleFor(p => p.LoggedUserId).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");
        }
    }
}
