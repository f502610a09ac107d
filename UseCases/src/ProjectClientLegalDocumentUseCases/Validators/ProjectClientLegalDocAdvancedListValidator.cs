/*
 * Rejects advanced-list requests whose ProjectId is not greater than zero, reporting the failure
 * with a Spanish message.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{

    public class ProjectClientLegalDocAdvancedListValidator : AbstractValidator<ProjectClientLegalDocAdvancedListInputPort>
    {
        public ProjectClientLegalDocAdvancedListValidator()
        {

            // The lower bound is exclusive: a ProjectId of 0 fails and 1 passes.
            RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        }

    }

}
