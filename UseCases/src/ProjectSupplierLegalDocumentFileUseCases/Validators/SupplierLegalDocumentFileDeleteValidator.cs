/*
 * Sets FluentValidation rules for a file-delete request: the file record id and the logged-in user
 * id must both be greater than zero, so a zero or negative id fails validation.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Validators
{
    public class SupplierLegalDocumentFileDeleteValidator : AbstractValidator<SupplierLegalDocumentFileDeleteInputPort>
    {
        public SupplierLegalDocumentFileDeleteValidator()
        {
            RuleFor(p => p.SupplierLegalDocumentFileId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
