/*
 * Applies the same two checks as the delete and approval validators, but reads the record
 * identifier from DocumentId. A zero or negative value in either field yields that field's
 * message.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentRejectValidator : AbstractValidator<ProjectClientLegalDocumentRejectInputPort>
    {
        public ProjectClientLegalDocumentRejectValidator()
        {
            RuleFor(p => p.DocumentId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
