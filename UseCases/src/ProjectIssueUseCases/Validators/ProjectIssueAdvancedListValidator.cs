/*
 * Validates an advanced project-issue list request: the project id must be present and above zero,
 * so 0 or -3 fails.
 */
using FluentValidation;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.Validators
{
    public class ProjectIssueAdvancedListValidator : AbstractValidator<ProjectIssueAdvancedListInputPort>
    {
        public ProjectIssueAdvancedListValidator()
        {
            RuleFor(p => p.ProjectId).NotNull().GreaterThan(0).WithMessage("Debe espcificar el identificador del proyecto");
        }
    }
}
