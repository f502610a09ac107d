/*
 * Validates a fetch-by-id request: the record id must be present and above zero, and the Spanish
 * message replaces only that last check's text.
 */
using FluentValidation;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.Validators
{
    public class ProjectIssueByIdValidator : AbstractValidator<ProjectIssueByIdInputPort>
    {
        public ProjectIssueByIdValidator()
        {
            RuleFor(p => p.Id).NotNull().GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        }
    }
}
