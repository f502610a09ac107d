/*
 * Validates the project-supplier advanced list request: its ProjectId must be positive, so a zero
 * or negative id fails with the message shown.
 */
using FluentValidation;
using UseCases.ProjectSupplierUseCases.Requests;

namespace UseCases.ProjectSupplierUseCases.Validators
{
    public class ProjectSupplierAdvancedListValidator : AbstractValidator<ProjectSupplierAdvancedListInputPort>
    {
        public ProjectSupplierAdvancedListValidator()
        {
            RuleFor(p => p.ProjectId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        }
    }
}
