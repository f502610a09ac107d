/*
 * Checks this input port by requiring identifiers greater than zero for the record and for the
 * authenticated user. It has no rules on document content, so only these two values are validated.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentForApprovalValidator : AbstractValidator<ProjectClientLegalDocumentForApprovalInputPort>
    {
        public ProjectClientLegalDocumentForApprovalValidator()
        {
            RuleFor(p => p.ClientLegalDocumentId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
