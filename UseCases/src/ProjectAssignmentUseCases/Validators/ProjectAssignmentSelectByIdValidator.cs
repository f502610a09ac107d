/*
 * Requires a positive Id on a project assignment lookup request, so an Id of 0 or a negative Id
 * fails with the message below.
 */
using FluentValidation;
using UseCases.ProjectAssignmentUseCases.Requests;

namespace UseCases.ProjectAssignmentUseCases.Validators
{
    public class ProjectAssignmentSelectByIdValidator : AbstractValidator<ProjectAssignmentSelectByIdInputPort>
    {
        public ProjectAssignmentSelectByIdValidator()
        {
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe esecificar la asignación de proyecto");
        }
    }
}
