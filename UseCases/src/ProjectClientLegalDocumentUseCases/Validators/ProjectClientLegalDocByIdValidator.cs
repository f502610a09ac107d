/*
 * Rejects by-id lookup requests whose ClientLegalDocId is not greater than zero, reporting a
 * Spanish message.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{

    public class ProjectClientLegalDocByIdValidator : AbstractValidator<ProjectClientLegalDocByIdInputPort>
    {
        public ProjectClientLegalDocByIdValidator()
        {

            // The lower bound is exclusive: an identifier of 0 fails and 1 passes.
            RuleFor(p => p.ClientLegalDocId).GreaterThan(0).WithMessage("Debe especificar el identificador del documento legal");
        }

    }

}
