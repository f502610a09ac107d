/*
 * Checks a create request. The authenticated user and the target project must have identifiers
 * greater than zero, and the document data must also pass the shared editable rules.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentCreateValidator : AbstractValidator<ProjectClientLegalDocumentCreateInputPort>
    {
        public ProjectClientLegalDocumentCreateValidator()
        {
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");

            RuleFor(p => p.ProjectClientLegalDocumentData.ProjectId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del proyecto");

            // No rule here requires a document Id, unlike the update validator.
            RuleFor(p => p.ProjectClientLegalDocumentData)
                .SetValidator(new ProjectClientLegalDocumentCommonEditableValidator());
        }
    }
}
