/*
 * Checks an update request. The edited document's Id and the authenticated user's identifier must
 * be greater than zero, and the same document object is then run through the shared editable rules
 * also used on create.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentUpdateValidator : AbstractValidator<ProjectClientLegalDocumentUpdateInputPort>
    {
        public ProjectClientLegalDocumentUpdateValidator()
        {
            // Create has no matching Id rule; here an Id of 0 or below fails.
            RuleFor(p => p.ClientLegalDocument.Id)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del documento");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");

            RuleFor(p => p.ClientLegalDocument)
                .SetValidator(new ProjectClientLegalDocumentCommonEditableValidator());
        }
    }
}
