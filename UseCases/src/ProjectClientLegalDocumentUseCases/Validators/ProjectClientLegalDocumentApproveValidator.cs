/*
 * Checks an approve request for a positive document identifier and a positive identifier for the
 * user performing the approval.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentApproveValidator : AbstractValidator<ProjectClientLegalDocumentApproveInputPort>
    {
        public ProjectClientLegalDocumentApproveValidator()
        {
          
            // The two rules are separate, so a request with both identifiers at 0 reports two
            // messages.
            RuleFor(p => p.ClientLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");

        }

    }
}
