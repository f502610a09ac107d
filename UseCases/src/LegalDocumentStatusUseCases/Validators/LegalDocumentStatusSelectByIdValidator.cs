/*
 * Rejects a select-by-id request whose Id is zero or negative, such as Id 0, with a message saying
 * a legal document status must be given.
 */
using FluentValidation;
using UseCases.LegalDocumentStatusUseCases.Requests;

namespace UseCases.LegalDocumentStatusUseCases.Validators
{
    public class LegalDocumentStatusSelectByIdValidator : AbstractValidator<LegalDocumentStatusSelectByIdInputPort>
    {
        public LegalDocumentStatusSelectByIdValidator()
        {
            RuleFor(p => p.Id)
                .GreaterThan(0).WithMessage("Debe especificar el status de documento legal");
        }
    }
}
