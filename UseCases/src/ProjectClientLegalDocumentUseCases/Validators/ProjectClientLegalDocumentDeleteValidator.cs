/*
 * Checks a delete request. The document identifier and the authenticated user's identifier must
 * both be greater than zero, so a zero or negative value, including an unset numeric default,
 * produces that field's message.
 */
using FluentValidation;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentDeleteValidator : AbstractValidator<ProjectClientLegalDocumentDeleteInputPort>
    {
        public ProjectClientLegalDocumentDeleteValidator()
        {
            RuleFor(p => p.ClientLegalDocumentId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del documento");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
